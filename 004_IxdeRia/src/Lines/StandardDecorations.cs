namespace IxdeRia.Lines
{
    /// <summary>
    /// A filled arrow head.
    /// </summary>
    public class ArrowDecoration : AbstractLineDecoration
    {
        public override bool Filled => true;

        protected override void DrawDecoration(Frame aFrame)
        {
            aFrame.Shape(true, 0, 0, 1, 0.5f, 1, -0.5f);
        }
    }

    public class HollowArrowDecoration : ArrowDecoration
    {
        public override bool Filled => false;
    }

    /// <summary>
    /// A narrow filled arrow head.
    /// </summary>
    public class SlimArrowDecoration : AbstractLineDecoration
    {
        public override bool Filled => true;

        protected override void DrawDecoration(Frame aFrame)
        {
            aFrame.Shape(true, 0, 0, 1, 0.3f, 1, -0.3f);
        }
    }

    /// <summary>
    /// An open arrow head of two strokes.
    /// </summary>
    public class LineArrowDecoration : AbstractLineDecoration
    {
        protected override void DrawDecoration(Frame aFrame)
        {
            aFrame.Shape(false, 1, 0.5f, 0, 0, 1, -0.5f);
        }
    }

    public class CircleDecoration : AbstractLineDecoration
    {
        public override bool Filled => true;

        protected override void DrawDecoration(Frame aFrame)
        {
            aFrame.Circle(0.5f, 0.5f);
        }
    }

    public class HollowCircleDecoration : CircleDecoration
    {
        public override bool Filled => false;
    }

    public class DiamondDecoration : AbstractLineDecoration
    {
        public override bool Filled => true;

        protected override void DrawDecoration(Frame aFrame)
        {
            aFrame.Shape(true, 0, 0, 0.5f, 0.5f, 1, 0, 0.5f, -0.5f);
        }
    }

    public class HollowDiamondDecoration : DiamondDecoration
    {
        public override bool Filled => false;
    }

    public class SquareDecoration : AbstractLineDecoration
    {
        public override bool Filled => true;

        protected override void DrawDecoration(Frame aFrame)
        {
            aFrame.Shape(true, 0, -0.5f, 1, -0.5f, 1, 0.5f, 0, 0.5f);
        }
    }

    public class HollowSquareDecoration : SquareDecoration
    {
        public override bool Filled => false;
    }

    /// <summary>
    /// An open arrow head with a bar across the tip, for dimension lines.
    /// </summary>
    public class MeasurementArrowDecoration : LineArrowDecoration
    {
        protected override void DrawDecoration(Frame aFrame)
        {
            base.DrawDecoration(aFrame);
            aFrame.Bar(0, 0.5f);
        }
    }

    /// <summary>
    /// A bar across the tip, for dimension lines.
    /// </summary>
    public class MeasurementLineDecoration : AbstractLineDecoration
    {
        protected override void DrawDecoration(Frame aFrame)
        {
            aFrame.Bar(0, 0.5f);
        }
    }

    /// <summary>
    /// Crow's feet: many, in ER diagrams.
    /// </summary>
    public class CrowsFeetDecoration : AbstractLineDecoration
    {
        protected override void DrawDecoration(Frame aFrame)
        {
            aFrame.CrowsFeet(1, 0.5f);
        }
    }

    /// <summary>
    /// Crow's feet with a bar: one or many.
    /// </summary>
    public class CrowsFeetLineDecoration : CrowsFeetDecoration
    {
        protected override void DrawDecoration(Frame aFrame)
        {
            base.DrawDecoration(aFrame);
            aFrame.Bar(1.5f, 0.5f);
        }
    }
}
