/*
 * Declares a Graphic subclass with no members of its own, so it inherits all of Graphic's
 * behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class UtilTouchCheck : Graphic
{

}
