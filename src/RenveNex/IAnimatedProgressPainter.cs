namespace RenveNex{
	/// <summary>
	/// Contract for a progress painter that animates its progress.
	/// </summary>
	public interface IAnimatedProgressPainter : IProgressPainter
	{
		int AnimationSpeed{get;set;}
		/// <summary>
		/// Settable, so callers can start or stop animation through this flag.
		/// </summary>
		bool Animating{get;set;}
	}
}
