/*
 * Attribute carrying a contract string and a full-states flag; several may be placed on one
 * method, and they are inherited by overriding methods.
 */
using System;

namespace Obbetro.Annotations
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true, Inherited = true)]
    public sealed class ContractAnnotationAttribute : Attribute
    {
        /// <summary>
        /// Leaves ForceFullStates false.
        /// </summary>
        public ContractAnnotationAttribute([NotNull] string contract) : this(contract, false) { }

        public ContractAnnotationAttribute([NotNull] string contract, bool forceFullStates)
        {
            Contract = contract;
            ForceFullStates = forceFullStates;
        }

        public string Contract { get; private set; }

        public bool ForceFullStates { get; private set; }
    }
}
