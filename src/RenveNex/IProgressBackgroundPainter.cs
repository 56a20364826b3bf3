using System;
using System.Drawing;

namespace RenveNex{
	/// <summary>
	/// Interface contract for painting the progress background.
	/// </summary>
	public interface IProgressBackgroundPainter : IDisposable
	{
		/// <summary>
		/// Paints the background of a progress bar.
		/// </summary>
		/// <param name="box">The box to paint the background in</param>
		/// <param name="gr">The <see cref="Graphics"/> object to paint with</param>
		void PaintBackground(Rectangle box, Graphics gr);
		
		/// <summary>
		/// Resize the painted background to match the new dimensions.
		/// </summary>
		/// <param name="box">The box to resize to.</param>
		void Resize(Rectangle box);

		/// <summary>
		/// The gloss effect painter to use with this background
		/// </summary>
		IGlossPainter GlossPainter {get;set;}

		/// <summary>
		/// An event to signify that the property have changed.
		/// </summary>
		event EventHandler PropertiesChanged;
	}
}
