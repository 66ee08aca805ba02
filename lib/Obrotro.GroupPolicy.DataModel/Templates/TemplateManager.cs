namespace Obrotro.GroupPolicy.DataModel.Templates
{
	using System;
	using System.Collections.Generic;
	using System.Configuration;
	using System.IO;
	using System.Linq;
	using Obrotro.GroupPolicy.DataModel.Logging;
	using Obrotro.GroupPolicy.DataModel.Properties;
	using Obrotro.GroupPolicy.DataModel.Storage;
	using Obrotro.GroupPolicy.Utilities;

	/// <summary>
	/// What to do when a new or imported template's name is already taken.
	/// </summary>
	public enum CollisionAction
	{
		/// <summary>Give up: nothing changes.</summary>
		Cancel,
		/// <summary>Add it under a new unique name.</summary>
		Create,
		/// <summary>Keep the name and replace the existing (writable) template.</summary>
		Retain,
		/// <summary>Add it beside the existing template, with the same name.</summary>
		AddAnyway,
		/// <summary>Add it under a new unique name.</summary>
		AddAsDuplicate
	}

	/// <summary>
	/// Loads, creates, applies, imports, exports and deletes templates.
	/// </summary>
	public static class TemplateManager
	{
		/// <summary>The appSettings key of the user templates folder.</summary>
		public const string TemplatesFolderSetting = "Obrotro.GroupPolicy.TemplatesFolder";

		private static readonly object Sync = new object();
		private static string _templatesFolder = ConfigurationManager.AppSettings[TemplatesFolderSetting];
		private static TemplateScope _shared;

		/// <summary>
		/// The user templates folder: the appSettings value <see cref="TemplatesFolderSetting"/>, else
		/// <c>%APPDATA%\Obrotro\GroupPolicy\Templates</c>. Setting it drops the shared scope.
		/// </summary>
		public static string TemplatesFolder
		{
			get => !string.IsNullOrWhiteSpace(_templatesFolder) ? _templatesFolder : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Obrotro", "GroupPolicy", "Templates");
			set
			{
				lock (Sync)
				{
					_templatesFolder = value;
					_shared = null;
				}
			}
		}

		/// <summary>The one shared template scope, loaded on the first call.</summary>
		public static TemplateScope LoadTemplates()
		{
			lock (Sync)
			{
				return _shared ?? (_shared = new TemplateScope(TemplatesFolder));
			}
		}

		/// <summary>A new policy of <paramref name="scope"/>, not committed, with the template's settings of the scope's phase.</summary>
		public static FilterSet Apply(string name, Template template, Scope scope)
		{
			var filterSet = scope.CreateFilterSet();
			filterSet.Name = name;
			filterSet.CopyConfiguredSettings(template, scope.Phase);
			return filterSet;
		}

		/// <summary>A new template, not committed, with the configured settings of <paramref name="source"/>.</summary>
		public static Template Create(string name, FilterSetBase source)
		{
			var template = NewTemplate(source);
			template.Name = name;
			return template;
		}

		/// <summary>
		/// As <see cref="Create(string, FilterSetBase)"/>, asking <paramref name="onCollision"/> (if not null) when
		/// a template of that name exists; null when it answers <see cref="CollisionAction.Cancel"/>.
		/// </summary>
		public static Template Create(string name, FilterSetBase source, Func<Template, CollisionAction> onCollision)
		{
			if (string.IsNullOrWhiteSpace(name))
			{
				throw new InvalidOperationException(Resources.NameRequired);
			}

			var template = NewTemplate(source);
			template.SetNameUnchecked(name.Trim());
			return ResolveCollision(template, onCollision);
		}

		/// <summary>Removes user templates and their files; a built-in one is refused before anything changes.</summary>
		public static void Delete(IEnumerable<Template> templates)
		{
			var list = templates.ToList();
			var builtIn = list.FirstOrDefault(t => t.IsReadOnly);
			if (builtIn != null)
			{
				throw new InvalidOperationException(Resources.BuiltInTemplateReadOnly(builtIn.LocalizedName));
			}

			var scope = LoadTemplates();
			foreach (var template in list)
			{
				scope.Delete(template);
			}
		}

		/// <summary>
		/// Reads a <c>.gpt</c> file, resolves a name collision through <paramref name="onCollision"/>, adds the
		/// template to the shared scope and saves it. Null when cancelled.
		/// </summary>
		public static Template Import(string path, Func<Template, CollisionAction> onCollision)
		{
			var template = new Template(false);
			template.Load(ReadFile(path));
			if (string.IsNullOrWhiteSpace(template.Name))
			{
				throw new InvalidOperationException(Resources.TemplateFileUnreadable(path, Resources.NameRequired));
			}

			template = ResolveCollision(template, onCollision);
			if (template != null)
			{
				template.Commit();
				LoadTemplates().Save();
				Log.Tracer.TraceInformation("Imported template " + template.Name + " from " + path);
			}

			return template;
		}

		/// <summary>Writes one template to a <c>.gpt</c> file.</summary>
		public static void Export(string path, Template template)
		{
			File.WriteAllBytes(path, XmlStore.WriteTemplate(template.ToTemplateData()));
		}

		/// <summary>Reads a template file; <see cref="InvalidOperationException"/> when it cannot.</summary>
		internal static PolicyData ReadFile(string path)
		{
			try
			{
				using (var stream = File.OpenRead(path))
				{
					return XmlStore.ReadTemplate(stream);
				}
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is InvalidOperationException)
			{
				throw new InvalidOperationException(Resources.TemplateFileUnreadable(path, (e.InnerException ?? e).Message), e);
			}
		}

		private static Template NewTemplate(FilterSetBase source)
		{
			var template = new Template(false);
			template.CopyConfiguredSettings(source, Phase.Template);
			return template;
		}

		private static Template ResolveCollision(Template template, Func<Template, CollisionAction> onCollision)
		{
			var templates = LoadTemplates().Templates;
			var existing = templates.FirstOrDefault(t => Clashes(t, template.Name) || Clashes(t, template.LocalizedName));
			if (existing == null || onCollision == null)
			{
				return template;
			}

			var action = onCollision(existing);
			switch (action)
			{
				case CollisionAction.Cancel:
					return null;
				case CollisionAction.Create:
				case CollisionAction.AddAsDuplicate:
					var name = Enumerable.Range(2, templates.Count + 1).Select(i => Resources.DuplicateName(template.Name, i))
						.First(n => !templates.Any(t => Clashes(t, n)));
					template.SetNameUnchecked(name);
					template.LocalizedName = name;
					return template;
				case CollisionAction.Retain:
					if (existing.IsReadOnly)
					{
						throw new InvalidOperationException(Resources.BuiltInTemplateReadOnly(existing.LocalizedName));
					}

					template.Replaces = existing;
					return template;
				case CollisionAction.AddAnyway:
					return template;
				default:
					throw new ArgumentOutOfRangeException(nameof(onCollision), action, null);
			}
		}

		private static bool Clashes(Template template, string name)
		{
			return FilterSetBase.SameName(template.Name, name) || FilterSetBase.SameName(template.LocalizedName, name);
		}
	}
}
