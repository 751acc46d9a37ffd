using System;
using System.Xml.Serialization;
using Obbetro.Annotations;
using Obbetro.PrimeApi;

namespace Obbetro
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    namespace Annotations
    {
        /// <summary>
        /// Marks a parameter, field or return value that must never be null.
        /// </summary>
        [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Delegate | AttributeTargets.Field)]
        public sealed class NotNullAttribute : Attribute { }

        /// <summary>
        /// Default (7) is Access | Assign | InstantiatedWithFixedConstructorSignature (1 | 2 | 4).
        /// InstantiatedNoFixedConstructorSignature (8) lies outside Default.
        /// </summary>
        [Flags]
        public enum ImplicitUseKindFlags
        {
            //
            // Summary:
            //     Value assigned field can be implicitly used by IL by default i.e. instantiated
            //     with fixed constructor signature, but not instantiated w/o fixed constructor
            //     signature
            //     Full implicit use
            Default = 7,
            //
            // Summary:
            //     Value attribute accessed in code explicitly e.g. via reflection, runtime config,
            //     Windows Designer
            Access = 1,
            //
            // Summary:
            //     Value attribute assigned in code explicitly e.g. via reflection, runtime config,
            //     Windows Designer
            Assign = 2,
            //
            // Summary:
            //     Value attribute instantiated in IL code with fixed constructor signature e.g.
            //     CustomAttribute, Windows Store App's Activatable, WCF, NUnit, etc.
            InstantiatedWithFixedConstructorSignature = 4,
            //
            // Summary:
            //     Value attribute instantiated in IL code w/o fixed constructor signature e.g.
            //     Array creation, Generics instantiation, etc.
            InstantiatedNoFixedConstructorSignature = 8,
        }
        /// <summary>
        /// WithMembers (3) is Itself | Members. Default shares the value 1 with Itself, so
        /// formatting the value 1 may print either name.
        /// </summary>
        [Flags]
        public enum ImplicitUseTargetFlags
        {
            //
            // Summary:
            //     Value assigned attribute is applied to assigned symbol's itself (type, method,
            //     field, property, indexer, etc.)
            Itself = 1,
            //
            // Summary:
            //     Value is assigned attribute is applied to symbol's member (s)
            Members = 2,
            //
            // Summary:
            //     Value is assigned attribute is applied to assigned symbol and its members.
            WithMembers = 3,
            //
            // Summary:
            //     Default value - if nothing is assigned, then [UsedImplicitly(ImplicitUseTargetFlags.Itself)]
            //     will be applied
            Default = 1,
        }
    }

    namespace ExpandableDataGridView
    {
        /// <summary>
        /// Handler shapes for row expand and collapse events, each following the (sender, args)
        /// event pattern.
        /// </summary>
        public delegate void CollapsedEventHandler(object sender, CollapsedEventArgs e);
        public delegate void CollapsingEventHandler(object sender, CollapsingEventArgs e);
        public delegate void ExpandedEventHandler(object sender, ExpandedEventArgs e);
        public delegate void ExpandingEventHandler(object sender, ExpandingEventArgs e);

        public class CollapsedEventArgs : EventArgs { }
        public class CollapsingEventArgs : EventArgs { }
        public class ExpandedEventArgs : EventArgs { }
        public class ExpandingEventArgs : EventArgs { }
    }
}
