using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace BitMeter2
{
	/// <summary>
	/// The saved colour schemes, kept in Helper.ColourSchemesFile (or its automatic backup). Each
	/// getSchemes call reads the file, so the caller sees what was last saved or restored.
	/// </summary>
	public class ColourSchemes
	{
		private static bool shownReadError = false;
		private List<ColourScheme> schemes = new List<ColourScheme>();

		public static ColourSchemes getSchemes()
		{
			ColourSchemes result = new ColourSchemes();
			List<ColourScheme> loaded = getSchemesFromFile(Helper.ColourSchemesFile);
			if (loaded == null) loaded = getSchemesFromFile(Helper.ColourSchemesFileBackup);
			if (loaded != null) result.schemes = loaded;
			return result;
		}

		private static List<ColourScheme> getSchemesFromFile(string filePath)
		{
			List<ColourScheme> result = null;
			try
			{
				if (File.Exists(filePath))
				{
					using (Stream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
					{
						result = (List<ColourScheme>)new XmlSerializer(typeof(List<ColourScheme>)).Deserialize(fileStream);
					}
				}
			}
			catch (UnauthorizedAccessException)
			{
				Helper.showAccessExceptionMsg(filePath);
			}
			catch (Exception e)
			{
				if (!shownReadError)
				{
					shownReadError = true;
					Helper.logErrorDetails("Unable to read the colour schemes file '" + filePath + "': " + e.Message, false);
				}
			}
			return result;
		}

		/// <summary>
		/// The name of the saved scheme with the same colours and options as the given one (its
		/// name is not compared), or null when there is none.
		/// </summary>
		public string checkForDuplicate(ColourScheme scheme)
		{
			foreach (ColourScheme s in schemes)
			{
				if (s.dlColour == scheme.dlColour && s.olColour == scheme.olColour && s.ulColour == scheme.ulColour
					&& s.bgColour == scheme.bgColour && s.msColour == scheme.msColour && s.fdColour == scheme.fdColour
					&& s.rfColour == scheme.rfColour && s.rbColour == scheme.rbColour && s.ibColour == scheme.ibColour
					&& s.webDlBackColour == scheme.webDlBackColour && s.webDlBorderColour == scheme.webDlBorderColour
					&& s.webOlBackColour == scheme.webOlBackColour && s.webOlBorderColour == scheme.webOlBorderColour
					&& s.webUlBackColour == scheme.webUlBackColour && s.webUlBorderColour == scheme.webUlBorderColour
					&& s.webMainBackColour == scheme.webMainBackColour && s.webMainBorderColour == scheme.webMainBorderColour
					&& s.webGraphBackColour == scheme.webGraphBackColour && s.webGraphBorderColour == scheme.webGraphBorderColour
					&& s.webBackColour == scheme.webBackColour
					&& s.graphBorder == scheme.graphBorder && s.readoutBorder == scheme.readoutBorder && s.fadeBackground == scheme.fadeBackground)
				{
					return s.name;
				}
			}
			return null;
		}

		public void AddNewScheme(ColourScheme scheme)
		{
			schemes.Add(scheme);
		}

		public void DeleteScheme(string name)
		{
			schemes.Remove(getSchemeFromName(name));
		}

		/// <summary>
		/// Writes the schemes to the file; the backup copy follows when backups are automatic.
		/// </summary>
		public void saveSchemes()
		{
			Helper.ensureFolderExistsForFile(Helper.ColourSchemesFile);
			using (Stream fileStream = new FileStream(Helper.ColourSchemesFile, FileMode.Create, FileAccess.Write, FileShare.None))
			{
				new XmlSerializer(typeof(List<ColourScheme>)).Serialize(fileStream, schemes);
			}
			if (AppSettings.getSettings().BackupType == AppSettings.BackupTypeOptions.Auto)
			{
				Helper.doBackups(Helper.DataFileFlags.ColourSchemes);
			}
		}

		public IList getSchemeList()
		{
			return schemes;
		}

		public ColourScheme getSchemeFromName(string name)
		{
			return schemes.Find(s => s.name == name);
		}
	}
}
