/*
 * Empty class with no members or base type.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ScrollViewSpeed 
{
}
