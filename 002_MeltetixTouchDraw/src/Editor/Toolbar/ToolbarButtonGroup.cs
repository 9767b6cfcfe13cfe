using System;
using System.Collections.Generic;

namespace Meltetix.TouchDraw.Editor.Toolbar
{
	/// <summary>
	/// Keeps one active button and raises a change only when a different button becomes active.
	/// </summary>
	public class ToolbarButtonGroup
	{
		readonly List<ToolbarButton> buttons;
		ToolbarButton? activeButton;

		Action<ToolbarButtonGroup, ToolbarButton?>? activeButtonChanged;

		public event Action<ToolbarButtonGroup, ToolbarButton?>? ActiveButtonChanged
		{
			add => activeButtonChanged += value;
			remove => activeButtonChanged -= value;
		}

		public ToolbarButton? ActiveButton
		{
			set
			{
				// Setting the same button again raises no event. The button that was active goes
				// back to normal, and the new one shows as chosen.
				if (activeButton != value)
				{
					ToolbarButton? vOld = activeButton;
					activeButton = value;
					if (vOld != null)
						vOld.State = ToolbarButtonState.Normal;
					if (value != null && value.State == ToolbarButtonState.Normal)
						value.State = ToolbarButtonState.Selected;
					activeButtonChanged?.Invoke(this, activeButton);
				}
			}
		}

		public ToolbarButtonGroup()
		{
			buttons = new List<ToolbarButton>();
		}

		public void AddButton(ToolbarButton button)
		{
			// Adding the same button twice subscribes its handler twice.
			button.BecameActive += ButtonStateChanged;
			buttons.Add(button);
		}

		void ButtonStateChanged(ToolbarButton button)
		{
			ActiveButton = button;
		}
	}
}
