namespace IxdeRia.Actions.Adjustment {
    /// <summary>
    /// The direction MoveAction nudges the selection in.
    /// </summary>
    public enum MoveType {
        Left,
        Right,
        Up,
        Down
    }

    /// <summary>
    /// The boolean operation BooleanPathAction applies to the outlines of the selection, the
    /// front-most figure being the operand of the ones behind it for Subtract.
    /// </summary>
    public enum PathActionType {
        Add,
        Subtract,
        Intersect,
        XOr
    }

    /// <summary>
    /// The end of a line SetLinePointAction sets.
    /// </summary>
    public enum PointType {
        Start,
        End
    }

    /// <summary>
    /// The AdjustmentContext amount SetAdjustmentContextValueAction writes.
    /// </summary>
    public enum AdjustmentContextValueType {
        MoveByX,
        MoveByY,
        ScaleByX,
        ScaleByY
    }

    /// <summary>
    /// The AdjustmentContext flag SetAdjustmentContextOptionAction writes.
    /// </summary>
    public enum AdjustmentContextOptionType {
        ScaleSize,
        ScaleAttributes,
        ConstrainProportions
    }
}
