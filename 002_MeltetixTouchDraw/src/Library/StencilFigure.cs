using IxdeRia.Core;
using IxdeRia.Figures;

namespace Meltetix.TouchDraw.Library
{
	/// <summary>
	/// One stencil of a library: copies of figures kept as a group under a name.
	/// </summary>
	public class StencilFigure : GroupFigure
	{
		public StencilFigure()
		{
		}

		public override void Write(PersistenceOutput aOutput)
		{
			base.Write(aOutput);
			aOutput.Write("NAME", Name);
		}

		public override void Read(PersistenceInput aInput)
		{
			base.Read(aInput);
			Name = aInput.String("NAME");
		}
	}
}
