using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace SeltaTro.Data
{
    /// <summary>
    /// Component holding the exportable types and a session for export.
    /// </summary>
    public class Exporter : Component
    {
        private System.ComponentModel.IContainer components;

        private List<Type> _ExportableTypes = new List<Type>();

        public List<Type> ExportableTypes
        {
            get { return _ExportableTypes; }
        }

        public Exporter()
        {
            InitializeComponent();
        }

        public Exporter(IContainer container)
        {
            container.Add(this);          
            InitializeComponent();
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    

        public Session session { get; set; }

        public void Execute(string ExportName)
        { 

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        
    }
}
