using System;
using System.Drawing; 
using System.Drawing.Design;

namespace RenveNex{
	/// <summary>
	/// Interface contract for painting the progress bars body.
	/// </summary>
	public interface IProgressPainter : IDisposable
	{
		/// <summary>
		/// Paint the progress.
		/// </summary>
		/// <param name="box">The box to limit to.</param>
		/// <param name="gr">The <see cref="Graphics"/> object to paint with.</param>
		void PaintProgress(Rectangle box, Graphics gr);
		
		/// <summary>
		/// Resize the progress to reflect new dimensions.
		/// </summary>
		/// <param name="box">The new limiting rectangle.</param>
		void Resize(Rectangle box);
		
		/// <summary>
		/// The gloss effect painter to use with this progress bar.
		/// </summary>
		IGlossPainter GlossPainter {get;set;}


		/// <summary>
		/// Border drawn around the progress body. Both this and GlossPainter are IDisposable and
		/// swappable, so decide which side disposes a replaced painter.
		/// </summary>
		IProgressBorderPainter ProgressBorderPainter {get;set;}

		/// <summary>
		/// An event to signify that the properties have changed.
		/// </summary>
		event EventHandler PropertiesChanged;
	}

}
