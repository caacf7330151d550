using System.Collections;

namespace BitMeter2
{
	public class ColourSchemes
	{
		public static ColourSchemes getSchemes()
		{
			return new ColourSchemes();
		}

		public string checkForDuplicate(ColourScheme scheme)
		{
			return null;
		}

		public void AddNewScheme(ColourScheme scheme)
		{
		}

		public void saveSchemes()
		{
		}

		public IList getSchemeList()
		{
			return new ArrayList();
		}

		public ColourScheme getSchemeFromName(string name)
		{
			return null;
		}
	}
}
