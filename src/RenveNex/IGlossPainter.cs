using System;
using System.Drawing;

namespace RenveNex
{
	/// <summary>
	/// Interface contract for painting a gloss effect.
	/// </summary>
	public interface IGlossPainter : IDisposable
	{
        /// <summary>
		/// Paints the gloss effect.
		/// </summary>
		/// <param name="box">The box to paint gloss in.</param>
		/// <param name="g">The <see cref="Graphics"/> object to paint with.</param>
		void PaintGloss(Rectangle box, Graphics g);
		
		/// <summary>
		/// Resizes the gloss effect to fit new dimensions.
		/// </summary>
		/// <param name="box">The new limiting rectangle.</param>
		void Resize(Rectangle box);

		/// <summary>
		/// An event to signify that the properties have changed.
		/// </summary>
		event EventHandler PropertiesChanged;
	}
}
