/*
 * Defines a workflow step whose three values are dependency properties. Each property's getter and
 * setter go through GetValue and SetValue with the static field registered for it, so a value can
 * be stored directly or as a binding that is resolved when it is read. Execute reads all three
 * values, writes one console line for each, and reports the step as finished.
 */
using System;
using System.Collections.Generic;
using System.Workflow.ComponentModel;

namespace WFProjectCustomPropertyBindingEditor
{
    /// <summary>
    /// Workflow1's one step: its three properties are bound to the workflow's own, and Execute
    /// writes the values that reach it through those bindings.
    /// </summary>
    public class CustomPropertyBindingActivityTest : Activity
    {
        /// <summary>
        /// The type given here must match the cast in the getter. An unset PropertyString reads as
        /// null, and string concatenation prints null as nothing, so the line ends right after the
        /// colon.
        /// </summary>
        public static DependencyProperty PropertyStringProperty = DependencyProperty.Register("PropertyString", typeof(System.String), typeof(WFProjectCustomPropertyBindingEditor.CustomPropertyBindingActivityTest));

        public string PropertyString
        {
            get
            {
                return ((string)(GetValue(WFProjectCustomPropertyBindingEditor.CustomPropertyBindingActivityTest.PropertyStringProperty)));
            }
            set
            {
                SetValue(WFProjectCustomPropertyBindingEditor.CustomPropertyBindingActivityTest.PropertyStringProperty, value);
            }
        }

        public static DependencyProperty PropertyListStringProperty = DependencyProperty.Register("PropertyListString", typeof(List<string>), typeof(WFProjectCustomPropertyBindingEditor.CustomPropertyBindingActivityTest));

        public List<string> PropertyListString
        {
            get
            {
                return ((List<string>)(GetValue(WFProjectCustomPropertyBindingEditor.CustomPropertyBindingActivityTest.PropertyListStringProperty)));
            }
            set
            {
                SetValue(WFProjectCustomPropertyBindingEditor.CustomPropertyBindingActivityTest.PropertyListStringProperty, value);
            }
        }

        public static DependencyProperty PropertyIntProperty = DependencyProperty.Register("PropertyInt", typeof(System.Int32), typeof(WFProjectCustomPropertyBindingEditor.CustomPropertyBindingActivityTest));

        public int PropertyInt
        {
            get
            {
                // The unboxing cast needs a boxed int, never null. An unset PropertyInt reads as
                // its type's default of 0, which is why a run with nothing set prints 0.
                return ((int)(GetValue(WFProjectCustomPropertyBindingEditor.CustomPropertyBindingActivityTest.PropertyIntProperty)));
            }
            set
            {
                SetValue(WFProjectCustomPropertyBindingEditor.CustomPropertyBindingActivityTest.PropertyIntProperty, value);
            }
        }

        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            Console.WriteLine("PropertyString: " + this.PropertyString);
            // An unset list reads as null, and string.Join refuses null, so it writes no items.
            Console.WriteLine("PropertyListString: " + string.Join(", ", this.PropertyListString ?? new List<string>()));
            Console.WriteLine("PropertyInt: " + this.PropertyInt);
            // Returning Closed reports that the step finished within this call, with no work left
            // pending.
            return ActivityExecutionStatus.Closed;
        }
    }
}
