/*
 * Marker attribute that derives from PopupAttribute without adding members.
 */
using UnityEngine;

public class SortingLayerAttribute : PopupAttribute {}
