/*
 * Runs the template commands of the snap-in: making a policy or a template from a template,
 * editing, deleting, importing and exporting .gpt files, and opening the compare chooser. The
 * three editor commands each make a child Unity container, register an IScope and a
 * PolicyEditorSetup with the mode and the template, and resolve PolicyEditorDialog from that child
 * so it gets those registrations. Disposing the child at the end of the using block drops them, so
 * the parent container keeps its own registrations. Every method returns a bool: the dialog's
 * result, or false when the user cancels or the command is skipped.
 */
using Obrotro.Console.CommonControls.DialogHost;
using Obrotro.GroupPolicy.DataModel;
using Obrotro.GroupPolicy.DataModel.Templates;
using Obrotro.GroupPolicy.GpmcSnapin.Controls;
using Obrotro.GroupPolicy.GpmcSnapin.Properties;
using Obrotro.GroupPolicy.ToStudioLib;
using Obrotro.GroupPolicy.Utilities;
using Unity;
using Unity.Resolution;
using System;
using System.Windows.Forms;

namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
    public sealed class TemplateTasks
    {
        /// <summary>
        /// Parent container for every resolution; it must provide IDialogHost, Scope,
        /// TemplateScope, IScopeContext and the dialogs used below.
        /// </summary>
        public TemplateTasks(IUnityContainer container)
        {
            this.Container = container;
        }

        /// <summary>
        /// Returns false without showing anything when the template is itself in the Template
        /// phase, or when it has no configured settings in either the Computer or the User phase.
        /// </summary>
        public bool CreatePolicy(Template template)
        {
            Obrotro.GroupPolicy.GpmcSnapin.Log.Tracer.TraceInformation("TemplateTasks.cs-25");
            if (template.Phase == Phase.Template)
            {
                return false;
            }
            if (!(template.HasConfiguredSettings(Phase.Computer) || template.HasConfiguredSettings(Phase.User)))
            {
                return false;
            }
            // The default Scope is resolved only to read its Phase, which picks the named
            // registration: Computer gives "computerScope", and any other phase gives "userScope".
            Scope resolvedScope = this.Container.Resolve<Scope>(new ResolverOverride[0]);
            using (IUnityContainer child = this.Container.CreateChildContainer())
            {
                // Registered in the child only, so the new-policy editor sees this scope while the
                // parent's IScope stays unchanged.
                child.RegisterInstance<IScope>(this.Container.Resolve<Scope>((resolvedScope.Phase == Phase.Computer) ? "computerScope" : "userScope", new ResolverOverride[0]));
                PolicyEditorSetup policyEditorSetup = new PolicyEditorSetup
                {
                    Mode = PolicyEditorMode.NewPolicyFromTemplate,
                    FilterSet = template
                };
                child.RegisterInstance<PolicyEditorSetup>(policyEditorSetup);
                // The dialog is resolved after both registrations so its dependencies are built
                // from them; the method returns what ShowDialog returns.
                return child.Resolve<IDialogHost>(new ResolverOverride[0]).ShowDialog(child.Resolve<PolicyEditorDialog>(new ResolverOverride[0]));
            }
        }

        public bool CreateTemplate(Template template)
        {
            Obrotro.GroupPolicy.GpmcSnapin.Log.Tracer.TraceInformation("TemplateTasks.cs-55");
            using (IUnityContainer child = this.Container.CreateChildContainer())
            {
                // A TemplateScope makes the editor work on templates; CreateTemplate and
                // EditTemplate differ only in the editor Mode.
                child.RegisterInstance<IScope>(child.Resolve<TemplateScope>(new ResolverOverride[0]));
                PolicyEditorSetup policyEditorSetup = new PolicyEditorSetup
                {
                    Mode = PolicyEditorMode.NewTemplateFromTemplate,
                    FilterSet = template
                };
                child.RegisterInstance<PolicyEditorSetup>(policyEditorSetup);
                return child.Resolve<IDialogHost>(new ResolverOverride[0]).ShowDialog(child.Resolve<PolicyEditorDialog>(new ResolverOverride[0]));
            }
        }

        public bool EditTemplate(Template template)
        {
            Obrotro.GroupPolicy.GpmcSnapin.Log.Tracer.TraceInformation("TemplateTasks.cs-71");
            using (IUnityContainer child = this.Container.CreateChildContainer())
            {
                child.RegisterInstance<IScope>(child.Resolve<TemplateScope>(new ResolverOverride[0]));
                PolicyEditorSetup policyEditorSetup = new PolicyEditorSetup
                {
                    Mode = PolicyEditorMode.EditTemplate,
                    FilterSet = template
                };
                child.RegisterInstance<PolicyEditorSetup>(policyEditorSetup);
                return child.Resolve<IDialogHost>(new ResolverOverride[0]).ShowDialog(child.Resolve<PolicyEditorDialog>(new ResolverOverride[0]));
            }
        }

        /// <summary>
        /// Asks for confirmation first, with text built from the template's LocalizedName; Cancel
        /// returns false and deletes nothing.
        /// </summary>
        public bool DeleteTemplate(Template template)
        {
            CtxMessageBox messageBox = new CtxMessageBox
            {
                Caption = Obrotro.GroupPolicy.GpmcSnapin.Properties.Resources.Templates_DeleteTemplateCaption,
                Icon = CtxMessageBoxIcon.Warning,
                Text = Obrotro.GroupPolicy.GpmcSnapin.Properties.Resources.Policies_DeletePolicyText(template.LocalizedName),
                Buttons = CtxMessageBoxButton.OkCancel
            };
            if (!this.Container.Resolve<IDialogHost>(new ResolverOverride[0]).ShowDialog(messageBox))
            {
                return false;
            }
            try
            {
                // Delete takes an array, here with one element. Any exception is logged as a
                // warning and turned into false instead of being rethrown.
                Obrotro.GroupPolicy.DataModel.Templates.TemplateManager.Delete(new Template[]
                {
                    template
                });
                return true;
            }
            catch (Exception ex)
            {
                Obrotro.GroupPolicy.GpmcSnapin.Log.Tracer.TraceWarning("TemplateTasks.cs-107 " + ex.Message);
            }
            return false;
        }
        //template import/export and comparison
        public bool ImportTemplate()
        {
            Obrotro.GroupPolicy.GpmcSnapin.Log.Tracer.TraceInformation("TemplateTasks.cs-115");
            string fileName;
            // The chosen file name is copied before the dialog is disposed; cancelling the dialog
            // returns false before any import work.
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Title = Obrotro.GroupPolicy.GpmcSnapin.Properties.Resources.Templates_ImportDialogTitle;
                openFileDialog.DefaultExt = ".gpt";
                // The export filter resource is shared with ExportTemplate, so both dialogs offer
                // the same file types.
                openFileDialog.Filter = Obrotro.GroupPolicy.GpmcSnapin.Properties.Resources.Templates_ExportDialogFilter;
                if (!this.Container.Resolve<IDialogHost>(new ResolverOverride[0]).ShowDialog(openFileDialog))
                {
                    return false;
                }
                fileName = openFileDialog.FileName;
            }
            try
            {
                IScopeContext scopeContext = this.Container.Resolve<IScopeContext>(new ResolverOverride[0]);
                // Import calls this delegate with the colliding template and uses the
                // CollisionAction it returns. A read-only template gets OK/Cancel: Cancel gives
                // Cancel, anything else AddAnyway. Otherwise Cancel gives Cancel, OK gives
                // AddAsDuplicate, and any other result falls through to AddAnyway.
                Template template = Obrotro.GroupPolicy.DataModel.Templates.TemplateManager.Import(fileName, delegate (Template t)
                {
                    Obrotro.GroupPolicy.GpmcSnapin.Log.Tracer.TraceInformation("TemplateTasks.cs-137");
                    CtxMessageBoxButton buttons = t.IsReadOnly ? CtxMessageBoxButton.OkCancel : CtxMessageBoxButton.CTX_MB_BUTTON_CANCELOKALL;
                    string text = t.IsReadOnly ? Obrotro.GroupPolicy.GpmcSnapin.Properties.Resources.Templates_ImportCollisionReadOnlyMessage(t.LocalizedName) : Obrotro.GroupPolicy.GpmcSnapin.Properties.Resources.Templates_ImportCollisionMessage(t.LocalizedName);
                    CtxMessageBox messageBox = new CtxMessageBox
                    {
                        Caption = Obrotro.GroupPolicy.GpmcSnapin.Properties.Resources.Templates_ImportDialogTitle,
                        Icon = CtxMessageBoxIcon.CTX_MB_ICON_QUESTION,
                        Text = text,
                        Buttons = buttons
                    };
                    // The return value is ignored; the choice is read from messageBox.Result
                    // below.
                    this.Container.Resolve<IDialogHost>(new ResolverOverride[0]).ShowDialog(messageBox);
                    if (t.IsReadOnly)
                    {
                        if (messageBox.Result == CtxMessageBoxResult.CTX_MB_RESULT_CANCEL)
                        {
                            return CollisionAction.Cancel;
                        }
                        return CollisionAction.AddAnyway;
                    }
                    else
                    {
                        switch (messageBox.Result)
                        {
                            case CtxMessageBoxResult.CTX_MB_RESULT_CANCEL:
                                return CollisionAction.Cancel;
                            case CtxMessageBoxResult.CTX_MB_RESULT_OK:
                                return CollisionAction.AddAsDuplicate;
                        }
                    }
                    return CollisionAction.AddAnyway;
                });
                // The phase check runs only for a non-null imported template while running in
                // Gpedit.
                if (template != null && scopeContext.IsRunningInGpedit)
                {
                    Scope scope = this.Container.Resolve<Scope>(new ResolverOverride[0]);
                    // A template without settings for the current scope's phase is still imported;
                    // the user is only told about it.
                    if (!template.HasConfiguredSettings(scope.Phase))
                    {
                        CtxMessageBox otherPhaseMessageBox = new CtxMessageBox
                        {
                            Caption = Obrotro.GroupPolicy.GpmcSnapin.Properties.Resources.Templates_ImportDialogTitle,
                            Icon = CtxMessageBoxIcon.CTX_MB_ICON_QUESTION,
                            Text = Obrotro.GroupPolicy.GpmcSnapin.Properties.Resources.Templates_ImportOtherPhaseGPEditMessage,
                            Buttons = CtxMessageBoxButton.OK
                        };
                        this.Container.Resolve<IDialogHost>(new ResolverOverride[0]).ShowDialog(otherPhaseMessageBox);
                    }
                }
            }
            catch (InvalidOperationException ex)
            {
                CtxMessageBox errorMessageBox = new CtxMessageBox
                {
                    Caption = Obrotro.GroupPolicy.GpmcSnapin.Properties.Resources.Templates_ImportDialogTitle,
                    Icon = CtxMessageBoxIcon.Error,
                    Text = ex.Message,
                    Buttons = CtxMessageBoxButton.OK
                };
                // After a failed import the return value follows the error box: false gives false,
                // otherwise execution reaches the final true.
                if (!this.Container.Resolve<IDialogHost>(new ResolverOverride[0]).ShowDialog(errorMessageBox))
                {
                    return false;
                }
            }
            return true;
        }

        public bool ExportTemplate(Template template)
        {
            Obrotro.GroupPolicy.GpmcSnapin.Log.Tracer.TraceInformation("TemplateTasks.cs-205");
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Title = Obrotro.GroupPolicy.GpmcSnapin.Properties.Resources.Templates_ExportDialogTitle;
                // The template's LocalizedName is the default file name, and DefaultExt adds .gpt
                // when the user types no extension.
                saveFileDialog.FileName = template.LocalizedName;
                saveFileDialog.DefaultExt = ".gpt";
                saveFileDialog.Filter = Obrotro.GroupPolicy.GpmcSnapin.Properties.Resources.Templates_ExportDialogFilter;
                if (!this.Container.Resolve<IDialogHost>(new ResolverOverride[0]).ShowDialog(saveFileDialog))
                {
                    return false;
                }
                // Export runs only after the save dialog is confirmed, and it has no catch, so its
                // exceptions reach the caller, unlike DeleteTemplate.
                Obrotro.GroupPolicy.DataModel.Templates.TemplateManager.Export(saveFileDialog.FileName, template);
            }
            return true;
        }

        public bool AskToCompareTemplates()
        {
            // Returns only the chooser dialog's result; no comparison is run in this method.
            return this.Container.Resolve<IDialogHost>(new ResolverOverride[0]).ShowDialog(this.Container.Resolve<CompareChooseDialog>(new ResolverOverride[0]));
        }

        /// <summary>
        /// Set once by the constructor and shared by every command; the editor commands register
        /// into child containers, never into this one.
        /// </summary>
        private IUnityContainer Container { get; }
    }
}
