/*
 * Tests MyIni on temporary files. Inhalt has seven lines: a ';' comment, two sections, a
 * '#'-commented entry and three entries. The tests cover reading, case rules, XML export, every
 * setValue case, saving, commenting and deleting.
 */
namespace FilmInfoMaker.Tests
{
	using System.IO;
	using LanbeRel;
	using Xunit;
	
	public class MyIniTests
	{
		static string[] Inhalt = { "; Kommentar", "[Main]", "Name=Wert", "#Alt=1", "Zahl=5", "[Zweite]", "a=b" };
		
		[Fact]
		public void LoadsAndReadsTheFile()
		{
			string cNeu = Hilfe.TempPfad(".ini");
			// Opening a missing file creates it empty.
			Assert.Equal(0, new MyIni(cNeu).Count());
			Assert.True(File.Exists(cNeu));
			
			MyIni oIni = new MyIni(Hilfe.TempIni(Inhalt));
			// Count counts all seven lines, including comments and section lines.
			Assert.Equal(7, oIni.Count());
			// false ignores case in section and key; true matches case, so "NAME" is not found.
			Assert.Equal("Wert", oIni.getValue("main", "NAME", false));
			Assert.Equal("", oIni.getValue("Main", "NAME", true));
			Assert.Equal("", oIni.getValue("Main", "Fehlt", false));
			// "#Alt=1" is commented out and so is not found.
			Assert.Equal("", oIni.getValue("Main", "Alt", false));
			Assert.Equal(new[] { "Main", "Zweite" }, oIni.getAllCaptions());
			Assert.Equal("b", oIni.exportToXml().DocumentElement.SelectSingleNode("Zweite/a").InnerText);
			// The '&' in the value comes back intact from the XML.
			Assert.Equal("Tom & Jerry", new MyIni(Hilfe.TempIni("[Film]", "Titel=Tom & Jerry")).exportToXml().DocumentElement.SelectSingleNode("Film/Titel").InnerText);
		}
		
		[Fact]
		public void GetCaptionFindsASectionWrittenInCapitals()
		{
			MyIni oIni = new MyIni(Hilfe.TempIni("[FILMINFO]", "WallpaperVerlauf=J", ";WallpaperVerlaufX=1", "[Andere]", "b=2"));
			// Only the one active entry of the asked section is returned; the ';' line and the
			// other section are left out.
			Assert.Equal("J", Assert.Single(oIni.getCaption("FILMINFO")).Value);
		}
		
		[Fact]
		public void SetValueCoversEveryCaseAndSaveKeepsIt()
		{
			string cPfad = Hilfe.TempIni(Inhalt);
			MyIni oIni = new MyIni(cPfad);
			// Four cases in order: change an entry, revive the commented "#Alt", add a key and add
			// a section.
			oIni.setValue("Main", "Zahl", "6", false);
			oIni.setValue("Main", "Alt", "1", false);
			oIni.setValue("Main", "Neu", "x", false);
			oIni.setValue("Dritte", "k", "v", false);
			Assert.True(oIni.Save());
			
			MyIni oGelesen = new MyIni(cPfad);
			Assert.Equal("6", oGelesen.getValue("Main", "Zahl", false));
			Assert.Equal("1", oGelesen.getValue("Main", "Alt", false));
			Assert.Equal("x", oGelesen.getValue("Main", "Neu", false));
			Assert.Equal("v", oGelesen.getValue("Dritte", "k", false));
			// 7 lines, plus "Neu=x", "[Dritte]" and "k=v", gives 10. "#Alt=1" is replaced in
			// place, so it adds no line.
			Assert.Equal(10, oGelesen.Count());
		}
		
		[Fact]
		public void SetValueLeavesAnEntryThatOnlyStartsWithTheName()
		{
			MyIni oIni = new MyIni(Hilfe.TempIni("[FILMINFO]", "WallpaperVerlaufX=5", "WallpaperVerlauf=N"));
			// Only the whole key matches, so WallpaperVerlaufX keeps its value.
			oIni.setValue("FILMINFO", "WallpaperVerlauf", "J", true);
			Assert.Equal("5", oIni.getValue("FILMINFO", "WallpaperVerlaufX", true));
			Assert.Equal("J", oIni.getValue("FILMINFO", "WallpaperVerlauf", true));
		}
		
		[Fact]
		public void CommentValueAndDeleteValue()
		{
			MyIni oIni = new MyIni(Hilfe.TempIni(Inhalt));
			Assert.True(oIni.commentValue("Main", "Name", false));
			Assert.Equal("", oIni.getValue("Main", "Name", false));
			Assert.True(oIni.deleteValue("Main", "Zahl", false));
			Assert.Equal("", oIni.getValue("Main", "Zahl", false));
			// Commenting keeps the "Name" line and deleting removes "Zahl=5", so the 7 lines
			// become 6.
			Assert.Equal(6, oIni.Count());
			// A missing key or section gives false.
			Assert.False(oIni.deleteValue("Main", "Fehlt", false));
			Assert.False(oIni.commentValue("Keine", "Name", false));
		}
	}
}
