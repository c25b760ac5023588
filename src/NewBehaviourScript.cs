/*
 * A MyBehavier subclass that declares no members of its own.
 */
using UnityEngine;
using NortaLix;

public class NewBehaviourScript : MyBehavier {

}
