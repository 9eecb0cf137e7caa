/*
 * Adds no members; it behaves exactly as its PopupObject base.
 */
using UnityEngine;

public class CoverPopup : PopupObject
{
}
