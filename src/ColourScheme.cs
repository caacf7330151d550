/*
 * Holds one colour scheme as strings and flags, turning Color values into strings through
 * AppSettings when it is built from colours. Each property setter stores its value and calls
 * onChanged, which raises Changed only when a handler is attached, while the constructors assign
 * fields directly and raise nothing. The public parameterless constructor and the read/write
 * properties are what XmlSerializer needs to load and save a list of schemes. A newly created
 * object has no handlers, so loading raises nothing. copyScheme gives an independent copy with no
 * handlers, since every data field is a string or a bool.
 */
using System;
using System.Drawing;

namespace BitMeter2
{
	/// <summary>
	/// A named set of the window colours ("r,g,b") and web colours ("#RRGGBB") with the three colour
	/// options. Every change raises Changed.
	/// </summary>
	[Serializable]
	public class ColourScheme
	{
		/// <summary>
		/// Handlers get no arguments, so they learn that something changed but not which value
		/// changed or what it was before.
		/// </summary>
		public delegate void OnChangedHandler();

		/// <summary>
		/// The attribute applies to the delegate field the compiler makes behind the event, so
		/// serializing a scheme does not try to carry its subscribers along.
		/// </summary>
		[field: NonSerialized]
		public event OnChangedHandler Changed;

		private string schemeName;
		/// <summary>
		/// The window colour fields hold whatever AppSettings.getRgbStringFromCol returned or a
		/// setter was given, and the setters do no checking.
		/// </summary>
		private string dlColour_;
		private string olColour_;
		private string ulColour_;
		private string bgColour_;
		private string msColour_;
		private string fdColour_;
		private string rfColour_;
		private string rbColour_;
		private string ibColour_;
		/// <summary>
		/// The web colour fields hold strings from AppSettings.getHexStringFromCol, or any string
		/// set later.
		/// </summary>
		private string webDlBackColour_;
		private string webDlBorderColour_;
		private string webOlBackColour_;
		private string webOlBorderColour_;
		private string webUlBackColour_;
		private string webUlBorderColour_;
		private string webMainBackColour_;
		private string webMainBorderColour_;
		private string webGraphBackColour_;
		private string webGraphBorderColour_;
		private string webBackColour_;
		/// <summary>
		/// With the parameterless constructor the three flags start false and the strings start
		/// null until they are set.
		/// </summary>
		private bool graphBorder_;
		private bool readoutBorder_;
		private bool fadeBackground_;

		public ColourScheme()
		{
		}

		/// <summary>
		/// The parameters come as dl, ul, ol, while the fields and properties run dl, ol, ul, so a
		/// caller must pass the upload colour second.
		/// </summary>
		public ColourScheme(string name, Color dl, Color ul, Color ol, Color bg, Color ms, Color fd, Color rf, Color rb, Color ib,
			bool fadeBackground, bool readoutBorder, bool graphBorder,
			Color webDlBack, Color webDlBorder, Color webOlBack, Color webOlBorder, Color webUlBack, Color webUlBorder,
			Color webMainBack, Color webMainBorder, Color webGraphBack, Color webGraphBorder, Color webBack)
		{
			schemeName = name;
			dlColour_ = AppSettings.getRgbStringFromCol(dl);
			ulColour_ = AppSettings.getRgbStringFromCol(ul);
			olColour_ = AppSettings.getRgbStringFromCol(ol);
			bgColour_ = AppSettings.getRgbStringFromCol(bg);
			msColour_ = AppSettings.getRgbStringFromCol(ms);
			fdColour_ = AppSettings.getRgbStringFromCol(fd);
			rfColour_ = AppSettings.getRgbStringFromCol(rf);
			rbColour_ = AppSettings.getRgbStringFromCol(rb);
			ibColour_ = AppSettings.getRgbStringFromCol(ib);
			fadeBackground_ = fadeBackground;
			readoutBorder_ = readoutBorder;
			graphBorder_ = graphBorder;
			webDlBackColour_ = AppSettings.getHexStringFromCol(webDlBack);
			webDlBorderColour_ = AppSettings.getHexStringFromCol(webDlBorder);
			webOlBackColour_ = AppSettings.getHexStringFromCol(webOlBack);
			webOlBorderColour_ = AppSettings.getHexStringFromCol(webOlBorder);
			webUlBackColour_ = AppSettings.getHexStringFromCol(webUlBack);
			webUlBorderColour_ = AppSettings.getHexStringFromCol(webUlBorder);
			webMainBackColour_ = AppSettings.getHexStringFromCol(webMainBack);
			webMainBorderColour_ = AppSettings.getHexStringFromCol(webMainBorder);
			webGraphBackColour_ = AppSettings.getHexStringFromCol(webGraphBack);
			webGraphBorderColour_ = AppSettings.getHexStringFromCol(webGraphBorder);
			webBackColour_ = AppSettings.getHexStringFromCol(webBack);
		}

		/// <summary>
		/// MemberwiseClone also copies the event's delegate field, and clearing it stops edits to
		/// the copy from calling the original's handlers. A null scheme throws
		/// NullReferenceException.
		/// </summary>
		public static ColourScheme copyScheme(ColourScheme scheme)
		{
			ColourScheme copy = (ColourScheme)scheme.MemberwiseClone();
			copy.Changed = null;
			return copy;
		}

		/// <summary>
		/// The null check is needed because invoking the event with no handlers attached throws
		/// NullReferenceException.
		/// </summary>
		private void onChanged()
		{
			if (Changed != null) Changed();
		}

		public string name
		{
			get { return schemeName; }
			// Changed is raised even when the new value equals the old one, and every setter below
			// does the same.
			set { schemeName = value; onChanged(); }
		}

		public string dlColour
		{
			get { return dlColour_; }
			set { dlColour_ = value; onChanged(); }
		}

		public string olColour
		{
			get { return olColour_; }
			set { olColour_ = value; onChanged(); }
		}

		public string ulColour
		{
			get { return ulColour_; }
			set { ulColour_ = value; onChanged(); }
		}

		public string bgColour
		{
			get { return bgColour_; }
			set { bgColour_ = value; onChanged(); }
		}

		public string msColour
		{
			get { return msColour_; }
			set { msColour_ = value; onChanged(); }
		}

		public string fdColour
		{
			get { return fdColour_; }
			set { fdColour_ = value; onChanged(); }
		}

		public string rfColour
		{
			get { return rfColour_; }
			set { rfColour_ = value; onChanged(); }
		}

		public string rbColour
		{
			get { return rbColour_; }
			set { rbColour_ = value; onChanged(); }
		}

		public string ibColour
		{
			get { return ibColour_; }
			set { ibColour_ = value; onChanged(); }
		}

		public string webDlBackColour
		{
			get { return webDlBackColour_; }
			set { webDlBackColour_ = value; onChanged(); }
		}

		public string webDlBorderColour
		{
			get { return webDlBorderColour_; }
			set { webDlBorderColour_ = value; onChanged(); }
		}

		public string webOlBackColour
		{
			get { return webOlBackColour_; }
			set { webOlBackColour_ = value; onChanged(); }
		}

		public string webOlBorderColour
		{
			get { return webOlBorderColour_; }
			set { webOlBorderColour_ = value; onChanged(); }
		}

		public string webUlBackColour
		{
			get { return webUlBackColour_; }
			set { webUlBackColour_ = value; onChanged(); }
		}

		public string webUlBorderColour
		{
			get { return webUlBorderColour_; }
			set { webUlBorderColour_ = value; onChanged(); }
		}

		public string webMainBackColour
		{
			get { return webMainBackColour_; }
			set { webMainBackColour_ = value; onChanged(); }
		}

		public string webMainBorderColour
		{
			get { return webMainBorderColour_; }
			set { webMainBorderColour_ = value; onChanged(); }
		}

		public string webGraphBackColour
		{
			get { return webGraphBackColour_; }
			set { webGraphBackColour_ = value; onChanged(); }
		}

		public string webGraphBorderColour
		{
			get { return webGraphBorderColour_; }
			set { webGraphBorderColour_ = value; onChanged(); }
		}

		public string webBackColour
		{
			get { return webBackColour_; }
			set { webBackColour_ = value; onChanged(); }
		}

		public bool graphBorder
		{
			get { return graphBorder_; }
			set { graphBorder_ = value; onChanged(); }
		}

		public bool readoutBorder
		{
			get { return readoutBorder_; }
			set { readoutBorder_ = value; onChanged(); }
		}

		public bool fadeBackground
		{
			get { return fadeBackground_; }
			set { fadeBackground_ = value; onChanged(); }
		}
	}
}
