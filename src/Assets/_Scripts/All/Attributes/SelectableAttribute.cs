using System;

namespace Assets._Scripts.All.Attributes
{
    /// <summary>
    /// Marks a selectable type; DoubleCkicked says a double click on one of its items drops the
    /// selection.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class SelectableAttribute : Attribute
    {
        public bool DoubleCkicked { get; set; }
    }
}
