/*
 * Wraps a parsed MusicXML document rooted at score-partwise, reads its title and number with
 * movement-then-work fallbacks, and loads documents from disk. FromFile parses synchronously and
 * returns an already completed task, while ContentsFromZip extracts an archive into a fresh
 * temporary folder and returns the text of the one XML file at its top level.
 */
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Exceptions;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using Veldetro.Core.Xml.MusicXml.Generated;

namespace Veldetro.Core.Xml.MusicXml;

public class MusicXmlDocument : MXml
	{

		public string Title
		{
			get
			{
				string title = this.Partwise.MovementTitle?.Value;

				// Only a missing movement title falls back; an empty one is returned as is, and
				// with no work title either the result is "".
				if (title == null)
				{
					title = this.Partwise.Work?.WorkTitle?.Value ?? "";
				}
				return title;
			}
		}

		public string Number
		{
			get
			{
				string number = this.Partwise.MovementNumber?.Value;

				if (number == null)
				{
					number = this.Partwise.Work?.WorkNumber?.Value ?? "";
				}
				return number;
			}
		}

		public ScorePartwise Partwise { get; private set; }

		public string FileName { get; private set; }
		public string DefaultTitle { get; private set; }

		public MusicXmlDocument(IZContext context, System.Xml.XmlDocument document, string fn = null)
		{
			Context = context;
			FileName = fn;
			DefaultTitle = fn != null ? Path.GetFileNameWithoutExtension(fn) : null;
			// The path is relative to the document node, so it matches only a root element named
			// score-partwise.
			Partwise = XmlObject.CreateFromXmlNode<ScorePartwise>(context, document.SelectSingleNode("score-partwise"));
			_node = document;
		}

		public static Task<MusicXmlDocument> FromFile(IZContext context, string filePath)
		{
			var document = Xml.FromFile(filePath);

			return Task.FromResult(new MusicXmlDocument(context, document, Path.GetFileName(filePath)));
		}

		public static async Task<string> ContentsFromZip(IZContext context, string zipFn, bool deleteZip = true)
		{
			// A new GUID per call keeps parallel extractions out of each other's folders.
			var unzipDir = Path.Combine(context.App.Storage.TmpDir, System.Guid.NewGuid().ToString());

			Directory.CreateDirectory(unzipDir);
			ZipFile.ExtractToDirectory(zipFn, unzipDir);
			var xmlFns = Directory.GetFiles(unzipDir, "*.xml");

			if (xmlFns.Length != 1)
			{
				throw new InternalZException(context, $"Directory {unzipDir} has {xmlFns.Length} XML files", null);
			}

			var contents = await File.ReadAllTextAsync(xmlFns[0]);

			// The zip and the folder are deleted only after the read succeeds.
			if (deleteZip)
			{
				File.Delete(zipFn);
			}
			Directory.Delete(unzipDir, true);
			return contents;
		}
	}
