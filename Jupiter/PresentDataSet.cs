/*
 * Keeps one set of layout and font settings that can be switched between two backing stores.
 * PresentDataSet extends PresentDataSetMaster and overrides form, subject and body sizes, font
 * name, size, style flags, font and back colours, and the IsOriginalOrikaesi, SingleTextBox and
 * ReadOnly flags, each in an Original and a Present version. Every getter and setter reads the
 * public isPdaOkikae flag at the moment of the call. When the flag is true, the call goes to the
 * Pda-named counterpart member; when it is false, the call goes to the base implementation.
 * Because the flag can be reassigned at any time, callers see whichever store the flag selects at
 * each access.
 */
namespace Jupiter
{
	public class PresentDataSet : PresentDataSetMaster
	{
		/// <summary>
		/// The single switch consulted by every override below; it is read on each get and set
		/// rather than captured once, so reassigning this public field after construction
		/// immediately redirects all later reads and writes to the other store.
		/// </summary>
		public bool isPdaOkikae = false;

		/// <summary>
		/// Leaves the flag false, so every overridden property defers to PresentDataSetMaster; the
		/// assignment only restates the field initializer.
		/// </summary>
		public PresentDataSet()
		{
			this.isPdaOkikae = false;
		}

		/// <summary>
		/// Chooses the routing for this instance up front; passing true makes all overridden
		/// properties use their Pda counterparts until the field is changed.
		/// </summary>
		public PresentDataSet(bool argIsPdaOkikae)
		{
			this.isPdaOkikae = argIsPdaOkikae;
		}

		/// <summary>
		/// First of the overrides that all follow one pattern. Example: with new
		/// PresentDataSet(true), assigning PresentFormHeight = 480 stores into
		/// PresentPdaFormHeight, and reading it back returns 480, while base.PresentFormHeight
		/// keeps whatever it held before.
		/// </summary>
		public override int PresentFormHeight
		{
			get 
			{
				// The branch is re-evaluated on every read, so two reads of the same property can
				// return different values if the flag is flipped in between.
				if (this.isPdaOkikae)
				{
					return this.PresentPdaFormHeight;
				}
				else
				{
					return base.PresentFormHeight;
				}
			}
			// Writes only the one store the flag currently selects; the other store is not updated
			// or synchronised, so switching the flag afterwards exposes the older value there.
			set
			{
				if (this.isPdaOkikae)
				{
					this.PresentPdaFormHeight = value;
				}
				else
				{
					base.PresentFormHeight = value;
				}
			}
		}

		/// <summary>
		/// Width is routed independently of height, so a caller reading both should not flip
		/// isPdaOkikae in between, or it gets a height from one store and a width from the other.
		/// </summary>
		public override int PresentFormWidth
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.PresentPdaFormWidth;
				}
				else
				{
					return base.PresentFormWidth;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.PresentPdaFormWidth = value;
				}
				else
				{
					base.PresentFormWidth = value;
				}
			}
		}

		/// <summary>
		/// Subject sizes follow the same routing; the subject and form dimensions share no state
		/// beyond the flag.
		/// </summary>
		public override int PresentSubjectHeight
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.PresentPdaSubjectHeight;
				}
				else
				{
					return base.PresentSubjectHeight;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.PresentPdaSubjectHeight = value;
				}
				else
				{
					base.PresentSubjectHeight = value;
				}
			}
		}

		public override int PresentSubjectWidth
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.PresentPdaSubjectWidth;
				}
				else
				{
					return base.PresentSubjectWidth;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.PresentPdaSubjectWidth = value;
				}
				else
				{
					base.PresentSubjectWidth = value;
				}
			}
		}

		/// <summary>
		/// Only a height is overridden for the body here; any body width member is not rerouted by
		/// this class.
		/// </summary>
		public override int PresentBodyHeight
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.PresentPdaBodyHeight;
				}
				else
				{
					return base.PresentBodyHeight;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.PresentPdaBodyHeight = value;
				}
				else
				{
					base.PresentBodyHeight = value;
				}
			}
		}

		/// <summary>
		/// Original and Present values are separate overrides, each with its own Pda counterpart,
		/// so setting PresentFormHeight never changes OriginalFormHeight in either mode, and both
		/// can be compared to detect a change.
		/// </summary>
		public override int OriginalFormHeight
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.OriginalPdaFormHeight;
				}
				else
				{
					return base.OriginalFormHeight;
				}
			}
			// Example: in Pda mode, OriginalFormHeight = 300 writes OriginalPdaFormHeight;
			// PresentFormHeight and base.OriginalFormHeight are both untouched.
			set
			{
				if (this.isPdaOkikae)
				{
					this.OriginalPdaFormHeight = value;
				}
				else
				{
					base.OriginalFormHeight = value;
				}
			}
		}

		public override int OriginalFormWidth
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.OriginalPdaFormWidth;
				}
				else
				{
					return base.OriginalFormWidth;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.OriginalPdaFormWidth = value;
				}
				else
				{
					base.OriginalFormWidth = value;
				}
			}
		}

		public override int OriginalSubjectHeight
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.OriginalPdaSubjectHeight;
				}
				else
				{
					return base.OriginalSubjectHeight;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.OriginalPdaSubjectHeight = value;
				}
				else
				{
					base.OriginalSubjectHeight = value;
				}
			}
		}

		public override int OriginalSubjectWidth
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.OriginalPdaSubjectWidth;
				}
				else
				{
					return base.OriginalSubjectWidth;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.OriginalPdaSubjectWidth = value;
				}
				else
				{
					base.OriginalSubjectWidth = value;
				}
			}
		}

		public override int OriginalBodyHeight
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.OriginalPdaBodyHeight;
				}
				else
				{
					return base.OriginalBodyHeight;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.OriginalPdaBodyHeight = value;
				}
				else
				{
					base.OriginalBodyHeight = value;
				}
			}
		}

		/// <summary>
		/// The font name is passed through unchanged in both directions, including null or empty
		/// strings; no validation happens here.
		/// </summary>
		public override string OriginalSubjectFontName
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.OriginalPdaSubjectFontName;
				}
				else
				{
					return base.OriginalSubjectFontName;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.OriginalPdaSubjectFontName = value;
				}
				else
				{
					base.OriginalSubjectFontName = value;
				}
			}
		}

		/// <summary>
		/// Font size is an int forwarded as is; this class applies no range check or conversion, so
		/// zero or negative values reach the backing store unchanged.
		/// </summary>
		public override int OriginalSubjectFontSize
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.OriginalPdaSubjectFontSize;
				}
				else
				{
					return base.OriginalSubjectFontSize;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.OriginalPdaSubjectFontSize = value;
				}
				else
				{
					base.OriginalSubjectFontSize = value;
				}
			}
		}

		/// <summary>
		/// Bold, italic, strikeout and underline are four independent boolean properties, each
		/// routed separately, so setting IsOriginalSubjectFontBold in Pda mode leaves the three
		/// other style flags exactly as they were.
		/// </summary>
		public override bool IsOriginalSubjectFontBold
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.IsOriginalPdaSubjectFontBold;
				}
				else
				{
					return base.IsOriginalSubjectFontBold;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.IsOriginalPdaSubjectFontBold = value;
				}
				else
				{
					base.IsOriginalSubjectFontBold = value;
				}
			}
		}

		public override bool IsOriginalSubjectFontItalic
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.IsOriginalPdaSubjectFontItalic;
				}
				else
				{
					return base.IsOriginalSubjectFontItalic;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.IsOriginalPdaSubjectFontItalic = value;
				}
				else
				{
					base.IsOriginalSubjectFontItalic = value;
				}
			}
		}

		public override bool IsOriginalSubjectFontStrikeout
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.IsOriginalPdaSubjectFontStrikeout;
				}
				else
				{
					return base.IsOriginalSubjectFontStrikeout;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.IsOriginalPdaSubjectFontStrikeout = value;
				}
				else
				{
					base.IsOriginalSubjectFontStrikeout = value;
				}
			}
		}

		public override bool IsOriginalSubjectFontUnderline
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.IsOriginalPdaSubjectFontUnderline;
				}
				else
				{
					return base.IsOriginalSubjectFontUnderline;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.IsOriginalPdaSubjectFontUnderline = value;
				}
				else
				{
					base.IsOriginalSubjectFontUnderline = value;
				}
			}
		}

		/// <summary>
		/// Colours travel as plain ints with no conversion in either direction, so whatever
		/// encoding the caller uses is stored and returned unchanged.
		/// </summary>
		public override int OriginalSubjectFontColor
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.OriginalPdaSubjectFontColor;
				}
				else
				{
					return base.OriginalSubjectFontColor;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.OriginalPdaSubjectFontColor = value;
				}
				else
				{
					base.OriginalSubjectFontColor = value;
				}
			}
		}

		/// <summary>
		/// Back colour uses its own store, separate from the font colour above, so the two can
		/// differ in each mode.
		/// </summary>
		public override int OriginalSubjectBackColor
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.OriginalPdaSubjectBackColor;
				}
				else
				{
					return base.OriginalSubjectBackColor;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.OriginalPdaSubjectBackColor = value;
				}
				else
				{
					base.OriginalSubjectBackColor = value;
				}
			}
		}

		/// <summary>
		/// The Present subject font group below mirrors the Original subject group member for
		/// member, each with a distinct Pda counterpart.
		/// </summary>
		public override string PresentSubjectFontName
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.PresentPdaSubjectFontName;
				}
				else
				{
					return base.PresentSubjectFontName;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.PresentPdaSubjectFontName = value;
				}
				else
				{
					base.PresentSubjectFontName = value;
				}
			}
		}

		public override int PresentSubjectFontSize
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.PresentPdaSubjectFontSize;
				}
				else
				{
					return base.PresentSubjectFontSize;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.PresentPdaSubjectFontSize = value;
				}
				else
				{
					base.PresentSubjectFontSize = value;
				}
			}
		}

		/// <summary>
		/// As with the Original flags, each Present style flag is set and read on its own;
		/// combining them into one font is left to the caller.
		/// </summary>
		public override bool IsPresentSubjectFontBold
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.IsPresentPdaSubjectFontBold;
				}
				else
				{
					return base.IsPresentSubjectFontBold;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.IsPresentPdaSubjectFontBold = value;
				}
				else
				{
					base.IsPresentSubjectFontBold = value;
				}
			}
		}

		public override bool IsPresentSubjectFontItalic
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.IsPresentPdaSubjectFontItalic;
				}
				else
				{
					return base.IsPresentSubjectFontItalic;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.IsPresentPdaSubjectFontItalic = value;
				}
				else
				{
					base.IsPresentSubjectFontItalic = value;
				}
			}
		}

		public override bool IsPresentSubjectFontStrikeout
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.IsPresentPdaSubjectFontStrikeout;
				}
				else
				{
					return base.IsPresentSubjectFontStrikeout;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.IsPresentPdaSubjectFontStrikeout = value;
				}
				else
				{
					base.IsPresentSubjectFontStrikeout = value;
				}
			}
		}

		public override bool IsPresentSubjectFontUnderline
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.IsPresentPdaSubjectFontUnderline;
				}
				else
				{
					return base.IsPresentSubjectFontUnderline;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.IsPresentPdaSubjectFontUnderline = value;
				}
				else
				{
					base.IsPresentSubjectFontUnderline = value;
				}
			}
		}

		public override int PresentSubjectFontColor
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.PresentPdaSubjectFontColor;
				}
				else
				{
					return base.PresentSubjectFontColor;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.PresentPdaSubjectFontColor = value;
				}
				else
				{
					base.PresentSubjectFontColor = value;
				}
			}
		}

		public override int PresentSubjectBackColor
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.PresentPdaSubjectBackColor;
				}
				else
				{
					return base.PresentSubjectBackColor;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.PresentPdaSubjectBackColor = value;
				}
				else
				{
					base.PresentSubjectBackColor = value;
				}
			}
		}

		/// <summary>
		/// The body font group repeats the subject font pattern with Body-named members, so subject
		/// and body fonts never share a store in either mode.
		/// </summary>
		public override string OriginalBodyFontName
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.OriginalPdaBodyFontName;
				}
				else
				{
					return base.OriginalBodyFontName;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.OriginalPdaBodyFontName = value;
				}
				else
				{
					base.OriginalBodyFontName = value;
				}
			}
		}

		/// <summary>
		/// Same pass-through as the subject font size: no range check here on values bound for
		/// either store.
		/// </summary>
		public override int OriginalBodyFontSize
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.OriginalPdaBodyFontSize;
				}
				else
				{
					return base.OriginalBodyFontSize;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.OriginalPdaBodyFontSize = value;
				}
				else
				{
					base.OriginalBodyFontSize = value;
				}
			}
		}

		public override bool IsOriginalBodyFontBold
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.IsOriginalPdaBodyFontBold;
				}
				else
				{
					return base.IsOriginalBodyFontBold;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.IsOriginalPdaBodyFontBold = value;
				}
				else
				{
					base.IsOriginalBodyFontBold = value;
				}
			}
		}

		public override bool IsOriginalBodyFontItalic
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.IsOriginalPdaBodyFontItalic;
				}
				else
				{
					return base.IsOriginalBodyFontItalic;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.IsOriginalPdaBodyFontItalic = value;
				}
				else
				{
					base.IsOriginalBodyFontItalic = value;
				}
			}
		}

		public override bool IsOriginalBodyFontStrikeout
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.IsOriginalPdaBodyFontStrikeout;
				}
				else
				{
					return base.IsOriginalBodyFontStrikeout;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.IsOriginalPdaBodyFontStrikeout = value;
				}
				else
				{
					base.IsOriginalBodyFontStrikeout = value;
				}
			}
		}

		public override bool IsOriginalBodyFontUnderline
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.IsOriginalPdaBodyFontUnderline;
				}
				else
				{
					return base.IsOriginalBodyFontUnderline;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.IsOriginalPdaBodyFontUnderline = value;
				}
				else
				{
					base.IsOriginalBodyFontUnderline = value;
				}
			}
		}

		/// <summary>
		/// Body font colour is stored apart from the subject font colour, so changing one does not
		/// affect the other.
		/// </summary>
		public override int OriginalBodyFontColor
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.OriginalPdaBodyFontColor;
				}
				else
				{
					return base.OriginalBodyFontColor;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.OriginalPdaBodyFontColor = value;
				}
				else
				{
					base.OriginalBodyFontColor = value;
				}
			}
		}

		public override int OriginalBodyBackColor
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.OriginalPdaBodyBackColor;
				}
				else
				{
					return base.OriginalBodyBackColor;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.OriginalPdaBodyBackColor = value;
				}
				else
				{
					base.OriginalBodyBackColor = value;
				}
			}
		}

		/// <summary>
		/// Present body font members begin here; they pair with the Original body members above in
		/// the same way the subject pairs do.
		/// </summary>
		public override string PresentBodyFontName
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.PresentPdaBodyFontName;
				}
				else
				{
					return base.PresentBodyFontName;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.PresentPdaBodyFontName = value;
				}
				else
				{
					base.PresentBodyFontName = value;
				}
			}
		}

		public override int PresentBodyFontSize
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.PresentPdaBodyFontSize;
				}
				else
				{
					return base.PresentBodyFontSize;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.PresentPdaBodyFontSize = value;
				}
				else
				{
					base.PresentBodyFontSize = value;
				}
			}
		}

		public override bool IsPresentBodyFontBold
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.IsPresentPdaBodyFontBold;
				}
				else
				{
					return base.IsPresentBodyFontBold;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.IsPresentPdaBodyFontBold = value;
				}
				else
				{
					base.IsPresentBodyFontBold = value;
				}
			}
		}

		public override bool IsPresentBodyFontItalic
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.IsPresentPdaBodyFontItalic;
				}
				else
				{
					return base.IsPresentBodyFontItalic;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.IsPresentPdaBodyFontItalic = value;
				}
				else
				{
					base.IsPresentBodyFontItalic = value;
				}
			}
		}

		public override bool IsPresentBodyFontStrikeout
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.IsPresentPdaBodyFontStrikeout;
				}
				else
				{
					return base.IsPresentBodyFontStrikeout;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.IsPresentPdaBodyFontStrikeout = value;
				}
				else
				{
					base.IsPresentBodyFontStrikeout = value;
				}
			}
		}

		public override bool IsPresentBodyFontUnderline
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.IsPresentPdaBodyFontUnderline;
				}
				else
				{
					return base.IsPresentBodyFontUnderline;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.IsPresentPdaBodyFontUnderline = value;
				}
				else
				{
					base.IsPresentBodyFontUnderline = value;
				}
			}
		}

		/// <summary>
		/// Present body colours, like the others, are forwarded as raw ints to whichever store the
		/// flag selects.
		/// </summary>
		public override int PresentBodyFontColor
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.PresentPdaBodyFontColor;
				}
				else
				{
					return base.PresentBodyFontColor;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.PresentPdaBodyFontColor = value;
				}
				else
				{
					base.PresentBodyFontColor = value;
				}
			}
		}

		public override int PresentBodyBackColor
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.PresentPdaBodyBackColor;
				}
				else
				{
					return base.PresentBodyBackColor;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.PresentPdaBodyBackColor = value;
				}
				else
				{
					base.PresentBodyBackColor = value;
				}
			}
		}

		/// <summary>
		/// IsOriginalOrikaesi and IsPresentOrikaesi are plain booleans with the same flag-based
		/// routing as the font settings.
		/// </summary>
		public override bool IsOriginalOrikaesi
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.IsOriginalPdaOrikaesi;
				}
				else
				{
					return base.IsOriginalOrikaesi;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.IsOriginalPdaOrikaesi = value;
				}
				else
				{
					base.IsOriginalOrikaesi = value;
				}
			}
		}

		public override bool IsPresentOrikaesi
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.IsPresentPdaOrikaesi;
				}
				else
				{
					return base.IsPresentOrikaesi;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.IsPresentPdaOrikaesi = value;
				}
				else
				{
					base.IsPresentOrikaesi = value;
				}
			}
		}

		/// <summary>
		/// The SingleTextBox pair is routed the same way, with separate Original and Present values
		/// in each store.
		/// </summary>
		public override bool IsOriginalSingleTextBox
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.IsOriginalPdaSingleTextBox;
				}
				else
				{
					return base.IsOriginalSingleTextBox;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.IsOriginalPdaSingleTextBox = value;
				}
				else
				{
					base.IsOriginalSingleTextBox = value;
				}
			}
		}

		public override bool IsPresentSingleTextBox
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return this.IsPresentPdaSingleTextBox;
				}
				else
				{
					return base.IsPresentSingleTextBox;
				}
			}
			set
			{
				if (this.isPdaOkikae)
				{
					this.IsPresentPdaSingleTextBox = value;
				}
				else
				{
					base.IsPresentSingleTextBox = value;
				}
			}
		}

		/// <summary>
		/// Unlike the other overrides, the Pda member here is reached through base rather than
		/// this, so the call binds directly to the PresentDataSetMaster implementation and skips
		/// any override a further derived class might declare.
		/// </summary>
		public override bool IsOriginalReadOnly
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return base.IsOriginalPdaReadOnly;
				}
				else
				{
					return base.IsOriginalReadOnly;
				}
			}
			// In Pda mode the value goes to base.IsOriginalPdaReadOnly; otherwise it goes to
			// base.IsOriginalReadOnly. Both calls are non-virtual, so this class alone decides the
			// target.
			set
			{
				if (this.isPdaOkikae)
				{
					base.IsOriginalPdaReadOnly = value;
				}
				else
				{
					base.IsOriginalReadOnly = value;
				}
			}
		}

		/// <summary>
		/// Present read-only follows the same base-qualified routing as the Original one above.
		/// </summary>
		public override bool IsPresentReadOnly
		{
			get
			{
				if (this.isPdaOkikae)
				{
					return base.IsPresentPdaReadOnly;
				}
				else
				{
					return base.IsPresentReadOnly;
				}
			}
			// Example: with the flag true, IsPresentReadOnly = true sets
			// base.IsPresentPdaReadOnly; after the flag is set to false, reading IsPresentReadOnly
			// returns base.IsPresentReadOnly instead, which this write left unchanged.
			set
			{
				if (this.isPdaOkikae)
				{
					base.IsPresentPdaReadOnly = value;
				}
				else
				{
					base.IsPresentReadOnly = value;
				}
			}
		}
	}
}
