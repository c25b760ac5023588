/*
 * Behaviour class deriving from MyBehavier that declares no members of its own.
 */
using UnityEngine;
using NortaLix;

public class BulletSelectNameText : MyBehavier
{
}
