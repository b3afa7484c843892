/*
 * Declares enumerations with fixed integer values, plus one delegate for reporting an integer
 * position; nothing here holds state or runs.
 */
using System;

namespace SeltaTro
{
    public enum AdminGroup
    {
        /// <summary>
        /// Both is a separate value 2, not a bit combination, since User is 0 and Technician is 1.
        /// </summary>
        User = 0,
        Technician = 1,
        Both = 2
    }

    public enum CursorStyle
    {
        None = 0,
        Vertical = 1,
        Horizontal = 2,
        Cube = 3
    }

    public enum EditValueType
    {
        String = 0,
        Integer = 1,
        Double = 2,
        DateTime = 3
    }

    public enum ImageAlignmant
    {
        Center = 0,
        Top = 1,
        Left = 2,
        Right = 3,
        Bottom = 4
    }

    public enum IndicatorDirection
    {
        Left = 0,
        Right = 1,
        Up = 2,
        Down = 3
    }

    public enum IndustrialButtonColor
    {
        Black = 0,
        Red = 1,
        Green = 2
    }

    public enum KeypoardType
    {
        None = 0,
        Alpha = 1,
        Numeric = 2
    }


    public delegate void PositionChangedHandler(object sender, int Position);

    public enum ScalarTypes
    {
        Sum = 0,
        Count = 1,
        Avg = 2,
        Min = 3,
        Max = 4
    }

    public enum TextAlignment
    {
        /// <summary>
        /// Members go row by row, three per row: value / 3 is the row and value % 3 the column, so
        /// BottomCenter 7 is row 2, column 1.
        /// </summary>
        TopLeft = 0,
        TopCenter = 1,
        TopRight = 2,
        CenterLeft = 3,
        Center = 4,
        CenterRight = 5,
        BottomLeft = 6,
        BottomCenter = 7,
        BottomRight = 8
    }

    public enum TextStyle
    {
        Flat = 0,
        Recessed = 1,
        Raised = 2,
        Shadow = 3
    }
}
