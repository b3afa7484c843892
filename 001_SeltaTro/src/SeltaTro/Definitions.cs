/*
 * Declares the shared enumerations for cursor, indicator, button, editing, keyboard, alignment,
 * text style, aggregate and admin group choices, plus a delegate for position changes.
 */
using System;
using System.Windows;

namespace SeltaTro
{
    #region Enumerators

    public enum CursorStyle
    {
        None,
        Vertical,
        Horizontal,
        Cube
    }
    /// <summary>
    /// Frames and Indicators
    /// </summary>
    public enum IndicatorDirection
    {
        Left,
        Right,
        Up,
        Down
    }

    /// <summary>
    /// Members take 0, 1 and 2 in declaration order, so reordering them changes any stored or cast
    /// values.
    /// </summary>
    public enum IndustrialButtonColor : int
    {
        Black,
        Red,
        Green
    }

    public enum EditValueType
    {
        String,
        Integer,
        Double,
        DateTime
    }

    /// <summary>
    /// None is the first member and is therefore the default value of the type.
    /// </summary>
    public enum KeypoardType
    {
        None,
        Alpha,
        Numeric
    }

    public enum ImageAlignmant
    {
        Center,
        Top,
        Left,
        Right,
        Bottom
    }

    /// <summary>
    /// Possible settings for the LabelControl's Text Style property.
    /// </summary>
    public enum TextStyle
    {
        Flat,
        Recessed,
        Raised,
        Shadow
    }

    /// <summary>
    /// Possible settings for the LabelControl's Text Align property.
    /// </summary>
    public enum TextAlignment
    {
        TopLeft,
        TopCenter,
        TopRight,
        CenterLeft,
        Center,
        CenterRight,
        BottomLeft,
        BottomCenter,
        BottomRight
    }

    public enum ScalarTypes
    {
        Sum,
        Count,
        Avg,
        Min,
        Max
    }

    public enum AdminGroup
    {
        User,
        Technician,
        Both
    }
    #endregion

    #region Delegates
    /// <summary>
    /// Handlers receive the sender and the new position as an int.
    /// </summary>
    public delegate void PositionChangedHandler(object sender, int Position);
    #endregion
}
