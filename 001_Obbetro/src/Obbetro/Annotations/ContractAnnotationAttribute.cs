using System;

namespace Obbetro.Annotations
{
    /// <summary>
    /// May appear several times on one method and carries over to overrides. ForceFullStates
    /// defaults to false.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true, Inherited = true)]
    public sealed class ContractAnnotationAttribute : Attribute
    {
        public ContractAnnotationAttribute([NotNull] string fdt) : this(fdt, false) { }

        public ContractAnnotationAttribute([NotNull] string fdt, bool forceFullStates)
        {
            FDT = fdt;
            ForceFullStates = forceFullStates;
        }

        public string FDT { get; private set; }

        public bool ForceFullStates { get; private set; }
    }
}
