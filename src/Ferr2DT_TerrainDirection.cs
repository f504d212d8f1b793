using UnityEngine;

/// <summary>
/// Indicates where the Ferr2D_Texture_Base tile is to be placed.
/// </summary>
public enum Ferr2DT_TerrainDirection {
  /// <summary>
  /// Above the Y axis point.
  /// </summary>
  Top,

  /// <summary>
  /// Left of the X axis point.
  /// </summary>
  Left,

  /// <summary>
  /// Right of the X axis point.
  /// </summary>
  Right,

  /// <summary>
  /// Lower than the Y axis point.
  /// </summary>
  Bottom,

  /// <summary>
  /// Not valid.
  /// </summary>
  None = 100
}
