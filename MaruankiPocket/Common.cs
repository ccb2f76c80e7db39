namespace JupiterSmartSE
{
	/// <summary>
	/// Platform codes: Win32 XP is 0, and the two WM6 editions are 1 and 2.
	/// </summary>
	public static class Common
	{
        /// <summary>
        /// WM6標準を示す
        /// </summary>
        public const int wm6standard = 1;
        /// <summary>
        /// WM6プロを示す
        /// </summary>
        public const int wm6pro = 2;
        /// <summary>
        /// Win32XPを示す
        /// </summary>
        public const int win32xp = 0;
	}


}
