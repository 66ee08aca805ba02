namespace Obrotro.GroupPolicy.DataModel.Templates
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using Obrotro.GroupPolicy.DataModel.Logging;
	using Obrotro.GroupPolicy.DataModel.Storage;

	/// <summary>
	/// The built-in templates followed by the user's templates (one <c>.gpt</c> file each in the
	/// templates folder). <see cref="TemplateManager.LoadTemplates"/> hands out the one shared instance.
	/// </summary>
	public sealed class TemplateScope : IScope
	{
		private const string BuiltInPrefix = "Obrotro.GroupPolicy.DataModel.Templates.BuiltIn.";

		private readonly object _sync = new object();
		private readonly List<Template> _templates = new List<Template>();

		internal TemplateScope(string folder)
		{
			Folder = folder;
			Templates = _templates.AsReadOnly();
			var assembly = typeof(TemplateScope).Assembly;
			foreach (var name in assembly.GetManifestResourceNames().Where(n => n.StartsWith(BuiltInPrefix, StringComparison.Ordinal)).OrderBy(n => n))
			{
				using (var stream = assembly.GetManifestResourceStream(name))
				{
					var template = new Template(true);
					template.Load(XmlStore.ReadTemplate(stream));
					_templates.Add(template);
				}
			}

			Refresh(true);
		}

		public ICollection<Template> Templates { get; }

		/// <summary>Raised on the caller's thread once a template has been added (or has replaced another) or deleted.</summary>
		public event EventHandler TemplatesChanged;

		/// <summary>The folder of the user's templates.</summary>
		internal string Folder { get; }

		/// <summary>
		/// Reloads the user templates from the folder, dropping changes not saved; a template whose file
		/// is unchanged in name keeps its object. The argument is accepted for symmetry with <see cref="Scope"/>:
		/// templates always reload.
		/// </summary>
		public void Refresh(bool reload)
		{
			lock (_sync)
			{
				var old = _templates.Where(t => !t.IsReadOnly).ToList();
				_templates.RemoveAll(t => !t.IsReadOnly);
				var files = Directory.Exists(Folder) ? Directory.GetFiles(Folder, "*.gpt").OrderBy(f => f, StringComparer.OrdinalIgnoreCase) : Enumerable.Empty<string>();
				foreach (var file in files)
				{
					PolicyData data;
					try
					{
						data = TemplateManager.ReadFile(file);
					}
					catch (InvalidOperationException e)
					{
						Log.Tracer.TraceWarning(e.Message);
						continue;
					}

					var template = old.FirstOrDefault(t => string.Equals(t.FilePath, file, StringComparison.OrdinalIgnoreCase)) ?? new Template(false);
					template.Load(data);
					template.FilePath = file;
					_templates.Add(template);
				}
			}
		}

		/// <summary>Writes every user template to its file (a replacing template to the file of the one it replaced).</summary>
		public void Save()
		{
			lock (_sync)
			{
				Directory.CreateDirectory(Folder);
				foreach (var template in _templates.Where(t => !t.IsReadOnly))
				{
					template.FilePath = template.FilePath ?? NewFilePath(template.Name);
					File.WriteAllBytes(template.FilePath, XmlStore.WriteTemplate(template.ToTemplateData()));
				}
			}
		}

		/// <summary>Adds a committed template, in the place of the one it replaces if any.</summary>
		internal void Add(Template template)
		{
			lock (_sync)
			{
				if (_templates.Contains(template))
				{
					return;
				}

				var replaced = template.Replaces;
				var index = replaced == null ? -1 : _templates.IndexOf(replaced);
				if (index < 0)
				{
					_templates.Add(template);
				}
				else
				{
					_templates[index] = template;
					template.FilePath = replaced.FilePath;
					template.Replaces = null;
				}
			}

			TemplatesChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>Removes a user template and its file.</summary>
		internal void Delete(Template template)
		{
			lock (_sync)
			{
				_templates.Remove(template);
				if (template.FilePath != null && File.Exists(template.FilePath))
				{
					File.Delete(template.FilePath);
				}

				template.FilePath = null;
			}

			TemplatesChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>A file name from the template name, made safe on Windows and unused.</summary>
		private string NewFilePath(string name)
		{
			var invalid = Path.GetInvalidFileNameChars().Concat(@"<>:""/\|?*").ToArray();
			var stem = new string(name.Select(c => invalid.Contains(c) || c < ' ' ? '_' : c).ToArray()).Trim().TrimEnd('.');
			stem = stem.Length == 0 ? "Template" : stem;
			var path = Path.Combine(Folder, stem + ".gpt");
			for (var i = 2; File.Exists(path) || _templates.Any(t => string.Equals(t.FilePath, path, StringComparison.OrdinalIgnoreCase)); i++)
			{
				path = Path.Combine(Folder, stem + " (" + i + ").gpt");
			}

			return path;
		}
	}
}
