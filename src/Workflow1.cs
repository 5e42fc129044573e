/*
 * Defines a sequential workflow that exposes a string, a list of strings and an int as dependency
 * properties. The constructor adds a single CustomPropertyBindingActivityTest child and binds each
 * of its three properties to the matching workflow property, so the child reads those values from
 * the workflow through ActivityBind paths.
 */
using System;
using System.Collections.Generic;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Serialization;
using System.Workflow.Activities;
using System.ComponentModel;
using WFProjectCustomPropertyBindingEditor;

namespace WFConsumer
{
    public sealed class Workflow1 : SequentialWorkflowActivity
    {
        public Workflow1()
        {
            InitializeComponent();
        }
      
        #region properties that are shown in properties window
      
        /// <summary>
        /// The registered name "StringProperty" must match both the wrapper property below and the
        /// ActivityBind path set in InitializeComponent, or the child's binding will not resolve.
        /// </summary>
        public static DependencyProperty StringPropertyProperty = DependencyProperty.Register("StringProperty", typeof(System.String), typeof(WFConsumer.Workflow1));

      
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("StringProperty")]
        [Category("StringProperty Category")]
        [Browsable(true)]
        public string StringProperty
        {
            get
            {
                return ((string)(GetValue(WFConsumer.Workflow1.StringPropertyProperty)));
            }
            set
            {
                SetValue(WFConsumer.Workflow1.StringPropertyProperty, value);
            }
        }
    
        public static DependencyProperty ListStringPropertyProperty = DependencyProperty.Register("ListStringProperty", typeof(List<string>), typeof(WFConsumer.Workflow1));

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("ListStringProperty Category")]
        [Description("ListStringProperty")]
        [Browsable(true)]
        public List<string> ListStringProperty
        {
            get
            {
                return ((List<string>)(GetValue(WFConsumer.Workflow1.ListStringPropertyProperty)));
            }
            set
            {
                SetValue(WFConsumer.Workflow1.ListStringPropertyProperty, value);
            }
        }

        public static DependencyProperty IntPropertyProperty = DependencyProperty.Register("IntProperty", typeof(System.Int32), typeof(WFConsumer.Workflow1));

        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [Description("IntProperty")]
        [Category("IntProperty Category")]
        public int IntProperty
        {
            get
            {
                return ((int)(GetValue(WFConsumer.Workflow1.IntPropertyProperty)));
            }
            set
            {
                SetValue(WFConsumer.Workflow1.IntPropertyProperty, value);
            }
        }
        #endregion

        /// <summary>
        /// This is the only child activity; its properties get their values from bindings to this
        /// workflow rather than from direct assignments.
        /// </summary>
        private CustomPropertyBindingActivityTest customPropertyBindingActivityTest1;

        /// <summary>
        /// Opens the activity tree for changes and creates three ActivityBind objects, each naming
        /// this workflow and using one of its properties as the path. It attaches them to the
        /// child, adds the child, and then closes the tree again.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private void InitializeComponent()
        {
            this.CanModifyActivities = true;
            System.Workflow.ComponentModel.ActivityBind activitybind2 = new System.Workflow.ComponentModel.ActivityBind();
            System.Workflow.ComponentModel.ActivityBind activitybind3 = new System.Workflow.ComponentModel.ActivityBind();
            System.Workflow.ComponentModel.ActivityBind activitybind1 = new System.Workflow.ComponentModel.ActivityBind();
            this.customPropertyBindingActivityTest1 = new CustomPropertyBindingActivityTest();
            // 
            // customPropertyBindingActivityTest1
            // 
            this.customPropertyBindingActivityTest1.Name = "customPropertyBindingActivityTest1";
            // 
            // activitybind2
            // 
            activitybind2.Name = "Workflow1";
            activitybind2.Path = "IntProperty"; 
            // 
            // activitybind3
            // 
            activitybind3.Name = "Workflow1";
            activitybind3.Path = "ListStringProperty";
            // 
            // activitybind1
            // 
            activitybind1.Name = "Workflow1";
            activitybind1.Path = "StringProperty";
            // 
            // customPropertyBindingActivityTest1
            // 
            this.customPropertyBindingActivityTest1.SetBinding(CustomPropertyBindingActivityTest.PropertyListStringProperty, activitybind3);
            this.customPropertyBindingActivityTest1.SetBinding(CustomPropertyBindingActivityTest.PropertyStringProperty, activitybind1);
            this.customPropertyBindingActivityTest1.SetBinding(CustomPropertyBindingActivityTest.PropertyIntProperty, activitybind2);
            // 
            // Workflow1
            // 
            this.Activities.Add(this.customPropertyBindingActivityTest1);
            this.Name = "Workflow1";
            this.CanModifyActivities = false;

        }
    }
}
