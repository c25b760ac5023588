/*
 * Visibility state for the entry gift button, hidden by default.
 */
using UnityEngine;

public class EntryGiftButton_Model
{
    public bool IsShow = false;

    public EntryGiftButton_Model()
    {}
}
