/*
 * Declares the reward kinds Spin and Hint as a plain enum.
 */
using UnityEngine;

/// <summary>
/// Spin is 0 and Hint is 1, so reordering changes stored integers.
/// </summary>
public enum RewardedType
{ Spin, Hint }
