/*
 * Exposes the user actions on policies, settings and filters, each returning the bool from a
 * dialog host so callers learn whether the user confirmed. Editor actions create a child Unity
 * container, register a setup object describing the target, then resolve both the dialog and an
 * IDialogHost from that child and show the dialog; the child is disposed once ShowDialog returns.
 * Removal actions skip the child container, show an OK/Cancel warning through the root container's
 * host, and change data only after OK. The injected container is the only state kept.
 */
using System.Collections.Generic;
using System.Linq;
using Obrotro.Console.CommonControls.DialogHost;
using Obrotro.GroupPolicy.DataModel;
using Obrotro.GroupPolicy.DataModel.Filter;
using Obrotro.GroupPolicy.GpmcSnapin.Controls;
using Obrotro.GroupPolicy.GpmcSnapin.Properties;
using Obrotro.GroupPolicy.ToStudioLib;
using Obrotro.GroupPolicy.Utilities;
using Unity;

namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
    /// <summary>
    /// Provides general policy tasks and actions
    /// </summary>
    public sealed class PolicyTasks
    {
        /// <summary>
        /// Stores the parent container that every action either resolves from directly or branches
        /// a child container from.
        /// </summary>
        public PolicyTasks(IUnityContainer container)
        {
            Container = container;
        }

        IUnityContainer Container { get; }

        /// <summary>
        /// Creates a new policy by opening a policy editor
        /// </summary>
        public bool CreatePolicy()
        {
            Log.Tracer.TraceInformation();
            // A child container keeps the PolicyEditorSetup registration local to this one dialog,
            // so it never reaches the parent or later actions; disposing it at the end of the
            // using block drops the registration.
            using (var policyContainer = Container.CreateChildContainer())
            {
                var policyEditorSetup = new PolicyEditorSetup
                {
                  Mode = PolicyEditorMode.NewPolicy
                };
                // Registered before anything is resolved, so any dependency on PolicyEditorSetup
                // met while building the dialog receives this instance.
                policyContainer.RegisterInstance(policyEditorSetup);
                
                var policyEditorDialog = policyContainer.Resolve<PolicyEditorDialog>();
                var dialogHost = policyContainer.Resolve<IDialogHost>();
                // ShowDialog's result is passed straight back, so true means the dialog was
                // accepted and false means it was dismissed.
                return dialogHost.ShowDialog(policyEditorDialog);
            }
        }

        /// <summary>
        /// Edits the provided <paramref name="filterSet"/> by opening a policy editor
        /// </summary>
        public bool EditPolicy(FilterSet filterSet)
        {
            Log.Tracer.TraceInformation();
            using (var policyContainer = Container.CreateChildContainer())
            {
                // Same flow as CreatePolicy; the setup differs only in mode and in carrying the
                // filter set to edit.
                var policyEditorSetup = new PolicyEditorSetup
                {
                  Mode = PolicyEditorMode.EditPolicy, FilterSet = filterSet
                };
                policyContainer.RegisterInstance(policyEditorSetup);
                
                var policyEditorDialog = policyContainer.Resolve<PolicyEditorDialog>();
                var dialogHost = policyContainer.Resolve<IDialogHost>();
                return dialogHost.ShowDialog(policyEditorDialog);
            }
        }

        /// <summary>
        /// Deletes the provided <paramref name="filterSet"/>
        /// </summary>
        public bool DeletePolicy(FilterSet filterSet)
        {
            Log.Tracer.TraceInformation();
            var messageBox = new CtxMessageBox
            {
                Caption = Resources.Policies_DeletePolicyCaption,
                Icon = CtxMessageBoxIcon.Warning,
                Text = Resources.Policies_DeletePolicyText(filterSet.Name),
                Buttons = CtxMessageBoxButton.OkCancel
            };

            // Resolved from the root container, since nothing is registered for this action and no
            // child container is needed.
            var dialogHost = Container.Resolve<IDialogHost>();
            // Cancel returns false before the scope is resolved, so nothing is deleted.
            if (!dialogHost.ShowDialog(messageBox))
            {
                return false;
            }

            // The named registration is chosen by phase: Phase.Computer resolves "computerScope"
            // and every other phase resolves "userScope", so a user-phase set is deleted from the
            // scope registered as "userScope".
            var policyScope = Container.Resolve<Scope>(filterSet.Phase == Phase.Computer ? "computerScope" : "userScope");
            policyScope.DeleteFilterSet(filterSet);
            return true;
        }

        /// <summary>
        /// Opens the save as template editor to save the provided <paramref name="filterSet"/> as a new template.
        /// </summary>
        public bool SavePolicyAsTemplate(FilterSet filterSet)
        {
            Log.Tracer.TraceInformation();
            using (var policyContainer = Container.CreateChildContainer())
            {
                // The filter set itself is registered, with no setup wrapper, so the template
                // dialog and its dependencies resolve this exact instance.
                policyContainer.RegisterInstance(filterSet);

                var editorDialog = policyContainer.Resolve<PolicySaveAsTemplateDialog>();
                var dialogHost = policyContainer.Resolve<IDialogHost>();
                return dialogHost.ShowDialog(editorDialog);
            }
        }

        /// <summary>
        /// Adds the provided <paramref name="setting"/> to the provided <paramref name="filterSet"/>
        /// </summary>
        public bool AddSetting(FilterSetBase filterSet, SettingInstance setting)
        {
            Log.Tracer.TraceInformation();
            using (var container = Container.CreateChildContainer())
            {
                // AddSetting and EditSetting build the same SettingEditorSetup from the same
                // arguments and show the same dialog, so nothing in this code tells the dialog
                // which of the two actions opened it.
                container.RegisterInstance(new SettingEditorSetup(filterSet, setting));
                
                var editorDialog = container.Resolve<SettingEditorDialog>();
                var dialogHost = container.Resolve<IDialogHost>();
                return dialogHost.ShowDialog(editorDialog);
            }
        }

        /// <summary>
        /// Edits the provided <paramref name="setting"/> in the provided <paramref name="filterSet"/>
        /// </summary>
        public bool EditSetting(FilterSetBase filterSet, SettingInstance setting)
        {
            Log.Tracer.TraceInformation();
            using (var container = Container.CreateChildContainer())
            {
                container.RegisterInstance(new SettingEditorSetup(filterSet, setting));
                       
                var dialog = container.Resolve<SettingEditorDialog>();
                var dialogHost = container.Resolve<IDialogHost>();
                return dialogHost.ShowDialog(dialog);
            }
        }

        /// <summary>
        /// Removes the provided <paramref name="setting"/>
        /// </summary>
        public bool RemoveSetting(SettingInstance setting)
        {
            Log.Tracer.TraceInformation();
            var messageBox = new CtxMessageBox
            {
                Caption = Resources.PolicyDetails_RemoveSettingCaption,
                Icon = CtxMessageBoxIcon.Warning,
                Text = Resources.PolicyDetails_RemoveSettingText(setting.Definition.DisplayName),
                Buttons = CtxMessageBoxButton.OkCancel
            };

            var dialogHost = Container.Resolve<IDialogHost>();
            if (!dialogHost.ShowDialog(messageBox))
            {
                return false;
            }

            // Removal reverts the setting to its default value rather than taking it out of any
            // collection; it runs only after the user pressed OK.
            setting.RevertToDefault();
            return true;
        }

        /// <summary>
        /// Opens the filter editor to add the provided <paramref name="filterAttribute"/> as new filter
        /// to the provided <paramref name="filterSet"/>
        /// </summary>
        public bool AddFilter(FilterSet filterSet, FilterDefinition filterAttribute)
        {
            Log.Tracer.TraceInformation();
            using (var filterContainer = Container.CreateChildContainer())
            {
                // FilterEditorSetup is registered in both branches, so the singleton dialog can
                // also receive it alongside the element setup.
                var filterEditorSetup = new FilterEditorSetup(filterSet, filterAttribute);
                filterContainer.RegisterInstance(filterEditorSetup);

                // Singleton filters get an extra FilterElementEditorSetup and open
                // FilterSingletonEditorDialog; all other filters open FilterEditorDialog with only
                // FilterEditorSetup registered.
                if (filterAttribute.IsSingletonFilter)
                {
                    var filterElementEditorSetup = new FilterElementEditorSetup(filterSet, filterAttribute);
                    filterContainer.RegisterInstance(filterElementEditorSetup);
                    var singletonEditorDialog = filterContainer.Resolve<FilterSingletonEditorDialog>();
                    var dialogHost = filterContainer.Resolve<IDialogHost>();
                    // Returning here leaves the general filter editor unresolved, so only one
                    // dialog is built per call.
                    return dialogHost.ShowDialog(singletonEditorDialog);
                }

                var editorDialog = filterContainer.Resolve<FilterEditorDialog>();
                var filterDialogHost = filterContainer.Resolve<IDialogHost>();
                return filterDialogHost.ShowDialog(editorDialog);
            }
        }

        /// <summary>
        /// Opens the editor to edit the provided <paramref name="filterAttribute"/> of the
        /// provided <paramref name="filterSet"/>
        /// </summary>
        public bool EditFilter(FilterSet filterSet, FilterDefinition filterAttribute)
        {
            Log.Tracer.TraceInformation();
            using (var filterContainer = Container.CreateChildContainer())
            {
                // Follows the same steps as AddFilter with the same arguments, so adding and
                // editing a filter open the same dialogs.
                var filterEditorSetup = new FilterEditorSetup(filterSet, filterAttribute);
                filterContainer.RegisterInstance(filterEditorSetup);

                // The singleton check again picks both the extra registration and the dialog type,
                // exactly as in AddFilter.
                if (filterAttribute.IsSingletonFilter)
                {
                    var filterElementEditorSetup = new FilterElementEditorSetup(filterSet, filterAttribute);
                    filterContainer.RegisterInstance(filterElementEditorSetup);
                    var singletonEditorDialog = filterContainer.Resolve<FilterSingletonEditorDialog>();
                    var dialogHost = filterContainer.Resolve<IDialogHost>();
                    return dialogHost.ShowDialog(singletonEditorDialog);
                }

                var editorDialog = filterContainer.Resolve<FilterEditorDialog>();
                var filterDialogHost = filterContainer.Resolve<IDialogHost>();
                return filterDialogHost.ShowDialog(editorDialog);
            }
        }

        /// <summary>
        /// Removes the provided <paramref name="filterAttribute"/> from the provided <paramref name="filterSet"/>
        /// </summary>
        public bool RemoveFilter(FilterSet filterSet, FilterDefinition filterAttribute)
        {
            Log.Tracer.TraceInformation();
            var messageBox = new CtxMessageBox
            {
                Caption = Resources.PolicyDetails_RemoveFilterCaption,
                Icon = CtxMessageBoxIcon.Warning,
                Text = Resources.PolicyDetails_RemoveFilterText(filterAttribute.LocalizedName),
                Buttons = CtxMessageBoxButton.OkCancel
            };

            var dialogHost = Container.Resolve<IDialogHost>();
            if (!dialogHost.ShowDialog(messageBox))
            {
                return false;
            }

            // ToList takes a snapshot of the matches so the loop is not enumerating Filters while
            // removing from it. Every filter whose Definition equals filterAttribute by == is
            // removed, so if three filters share the definition all three go.
            foreach (var filterNode in filterSet.Filters.Where(x => x.Definition == filterAttribute).ToList())
            {
                filterSet.Filters.Remove(filterNode);
            }
            // True is returned even when no filter matched and nothing was removed, because it
            // only reports that the user confirmed.
            return true;
        }
    }
}
