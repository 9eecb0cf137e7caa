// Specifies the type of an animation curve at a keyframe or Tangent.
public enum TangentMode
{
    // Manual tweaking of AnimationCurve tangents is possible.
    Editable,

    // Smooth tangents.
    Smooth,

    // Straight lines.
    Linear,

    // Stepped transition between keys.
    Stepped
}
