/*
 * Pairs a filter set with one filter definition for editing and makes sure that definition names
 * an edit control type. When the definition has none, the constructor takes its runtime type and
 * looks it up in the static table of edit views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obrotro.GroupPolicy.DataModel;
using Filter = Obrotro.GroupPolicy.DataModel.Filter;

namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
    public sealed class FilterEditorSetup
    {
        /// <summary>
        /// Lookups use the exact runtime type, so a subclass of a listed definition has no entry of
        /// its own.
        /// </summary>
        public static readonly Dictionary<Type, Type> FilterEditors = new Dictionary<Type, Type>
        {
            // An operation-free translation table from filter attributes to their editing controls.
            { typeof(Filter.AccessControlFilterDefinition), typeof(FilterEdits.EditViews.AccessControlFilterEdit)},
            { typeof(Filter.BranchRepeaterFilterDefinition), typeof(FilterEdits.EditViews.BranchRepeater)},
            { typeof(Filter.ClientIpFilterDefinition), typeof(FilterEdits.EditViews.ClientIpFilterEdit)},
            { typeof(Filter.ClientNameFilterDefinition), typeof(FilterEdits.EditViews.ClientNameFilterEdit)},
            { typeof(Filter.DesktopGroupFilterDefinition), typeof(FilterEdits.EditViews.DesktopGroupFilterEdit)},
            { typeof(Filter.DesktopKindFilterDefinition), typeof(FilterEdits.EditViews.DesktopKindFilterEdit)},
            { typeof(Filter.DesktopTagFilterDefinition), typeof(FilterEdits.EditViews.DesktopTagFilterEdit)},
            { typeof(Filter.OrgUnitFilterDefinition), typeof(FilterEdits.EditViews.OrgUnitFilterEdit)},
            { typeof(Filter.ServerGroupFilterDefinition), typeof(FilterEdits.EditViews.ServerGroupFilterEdit)},
            { typeof(Filter.UserFilterDefinition), typeof(FilterEdits.EditViews.UserFilterEdit)},
        };

        public FilterEditorSetup(FilterSet filterSet, Filter.FilterDefinition filterAttribute)
        {
            FilterSet = filterSet;
            FilterAttribute = filterAttribute;

            // A control already set is kept. A type missing from the table makes the indexer throw
            // KeyNotFoundException, and a null filterAttribute fails here with
            // NullReferenceException.
            if (FilterAttribute.EditControl == null)
                FilterAttribute.EditControl = FilterEditors[filterAttribute.GetType()];
        }

        /// <summary>
        /// Both properties are set only by the constructor.
        /// </summary>
        public FilterSet FilterSet { get; private set; }

        public Filter.FilterDefinition FilterAttribute { get; private set; }

    }
}
