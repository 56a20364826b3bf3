using System;
using System.Drawing;

namespace RenveNex
{
	/// <summary>
	/// Interface contract for painting the border around the progress.
	/// </summary>
	public interface IProgressBorderPainter : IDisposable
	{
		/// <summary>
		/// Paints border around progress.
		/// </summary>
		/// <param name="box">The box to draw the border around.</param>
		/// <param name="gr">The <see cref="Graphics"/> object to paint with.</param>
		void PaintBorder(Rectangle box, Graphics gr);

		/// <summary>
		/// Resize the border painter to match the new dimensions.
		/// </summary>
		/// <param name="box">The box to fit around.</param>
		void Resize(Rectangle box);

		/// <summary>
		/// An event to signify that the properties have changed.
		/// </summary>
		event EventHandler PropertiesChanged;

		/// <summary>
		/// Read-only width of the drawn border; callers can inset the progress box by this amount
		/// so the body does not overlap the border.
		/// </summary>
		int BorderWidth{get;}
	}
}
