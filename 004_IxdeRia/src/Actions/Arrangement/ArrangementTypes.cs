namespace IxdeRia.Actions.Arrangement {
    /// <summary>
    /// The axis DistributeAction spaces the selection along.
    /// </summary>
    public enum DistributionType {
        Horizontal,
        Vertical
    }

    /// <summary>
    /// The ArrangementContext value SetArrangementContextValueAction writes.
    /// </summary>
    public enum ArrangementContextValueType {
        PackPadding
    }
}
