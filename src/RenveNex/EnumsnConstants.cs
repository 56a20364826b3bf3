using System.Runtime.InteropServices;

namespace RenveNex
{
   
   /// <summary>
   /// Enum with Library folder Path KnownFolders
   /// </summary>
    public enum Libraries
    {
        Music,
        Pictures,
        Videos
    }
    
    /// <summary>
	/// For Single Line Progress bar
	/// </summary>
	public enum RectangleEdgeFilter
	{
		None = 0,
		TopLeft = 1,
		TopRight = 2,
		BottomLeft = 4,
		BottomRight = 8,
		/// <summary>
		/// 15 is 1|2|4|8, all four corners; without a Flags attribute, other combinations print as
		/// plain numbers.
		/// </summary>
		All = 15
	}

	/// <summary>
	/// For Single Line Progress bar
	/// </summary>
	public enum ProgressType
	{
		Smooth,
		MarqueeWrap,
		MarqueeBounce,
		MarqueeBounceDeep,
		Animated
	}

	/// <summary>
	/// For Single Line Progress bar
	/// </summary>
	public enum GlossStyle { Top, Bottom, Both };

	/// <summary>
	/// For Single Line Progress bar
	/// </summary>
	public delegate void InvokeDelegate(string input);

	#region structures and constants
    /// <summary>
    /// Struct which contains information that the Shell API functions return.
    /// </summary>
    /// <remarks>
    /// You should not make the any changes in this struct.
    /// </remarks>
    public struct SHFILEINFO
    {
        public System.IntPtr hIcon;
        public int iIcon;
        public uint dwAttributes;
        /// <summary>
        /// Fixed inline buffer of 260 characters; changing the size shifts every later field in the
        /// native layout.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szDisplayName;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 80)]

        public string szTypeName;
    };

    /// <summary>
    /// Manage Trackbar attributes which are available
    /// </summary>
    /// <remarks></remarks>
    [System.Flags()]
	public enum TrackBarOwnerDrawParts
	{
		/// <summary>
		/// Flags: parts combine by bitwise OR, and None means no part is owner-drawn.
		/// </summary>
		None = 0,
		Ticks = 1,
		Thumb = 2,
		Channel = 4
	}

    /// <summary>
    /// Manage TrackBar States
    /// </summary>
    /// <remarks></remarks>
    public enum TrackBarItemState
	{
		/// <summary>
		/// No member is 0, so a default-initialised value matches none of these states.
		/// </summary>
		Normal = 1,
		Hot = 2,
		Active = 3,
		Disabled = 5
	}

    #endregion
   

}
