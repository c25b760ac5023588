/*
 * An empty MyBehavier subclass that adds no fields or behaviour of its own.
 */
using UnityEngine;
using NortaLix;

public class RestorePuchases : MyBehavier {
}
