/*
 * An empty class with no members. Nothing here stores or handles modifiers.
 */
using UnityEngine;

public class ModifierHandler 
{
}
