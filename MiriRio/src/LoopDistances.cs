using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace MiriRio
{
    /// <summary>
    /// The distances in metres between the timing loops of each barrier, edited in a property
    /// grid. AccelerationsAnalysis reads them by name ("&lt;barrier&gt;Speed", "&lt;barrier&gt;Acc") through
    /// TypeDescriptor. Every new instance reads the values saved in .\LoopDistances.ini, and every
    /// edit writes them back there.
    /// </summary>
    public partial class LoopDistances : Form
    {
        private const string FileName = @".\LoopDistances.ini";
        private const string Sezione = "LoopDistances";
        private const string Categoria = "Loop distances (m)";

        // Only the properties of this category are shown in the grid, loaded and saved.
        private static readonly Attribute[] distanze = { new CategoryAttribute(Categoria) };

        // Speed = loops -1 to -2; Acc = loops -2 to -3 (A barriers only). The only length the
        // code gives is the 10 m of the speed example in AccelerationsAnalysis, so every default is 10 m.
        [Category(Categoria), Description("S6 (1° chicane): loop -1 to loop -2.")]
        public double S6Speed { get; set; } = 10;
        [Category(Categoria), Description("S7 (2° chicane): loop -1 to loop -2.")]
        public double S7Speed { get; set; } = 10;
        [Category(Categoria), Description("S8 (Mulsanne): loop -1 to loop -2.")]
        public double S8Speed { get; set; } = 10;
        [Category(Categoria), Description("S9 (Indianapolis): loop -1 to loop -2.")]
        public double S9Speed { get; set; } = 10;
        [Category(Categoria), Description("A6 (1° chicane): loop -1 to loop -2.")]
        public double A6Speed { get; set; } = 10;
        [Category(Categoria), Description("A7 (2° chicane): loop -1 to loop -2.")]
        public double A7Speed { get; set; } = 10;
        [Category(Categoria), Description("A8 (Mulsanne): loop -1 to loop -2.")]
        public double A8Speed { get; set; } = 10;
        [Category(Categoria), Description("A11 (Arnage): loop -1 to loop -2.")]
        public double A11Speed { get; set; } = 10;
        [Category(Categoria), Description("A18 (Ford): loop -1 to loop -2.")]
        public double A18Speed { get; set; } = 10;
        [Category(Categoria), Description("A6 (1° chicane): loop -2 to loop -3.")]
        public double A6Acc { get; set; } = 10;
        [Category(Categoria), Description("A7 (2° chicane): loop -2 to loop -3.")]
        public double A7Acc { get; set; } = 10;
        [Category(Categoria), Description("A8 (Mulsanne): loop -2 to loop -3.")]
        public double A8Acc { get; set; } = 10;
        [Category(Categoria), Description("A11 (Arnage): loop -2 to loop -3.")]
        public double A11Acc { get; set; } = 10;
        [Category(Categoria), Description("A18 (Ford): loop -2 to loop -3.")]
        public double A18Acc { get; set; } = 10;

        public LoopDistances()
        {
            InitializeComponent();
            LoadConfig();
            propertyGrid1.SelectedObject = new Vista(this);
        }

        /// <summary>
        /// A missing file, key or unreadable number keeps the default. Numbers are written with a
        /// '.' whatever the culture.
        /// </summary>
        private void LoadConfig()
        {
            IniFile iniFile1 = new IniFile();
            iniFile1.Load(FileName);
            double valore;
            foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(this, distanze))
            {
                if (double.TryParse(iniFile1.GetKeyValue(Sezione, p.Name), NumberStyles.Float, CultureInfo.InvariantCulture, out valore))
                    p.SetValue(this, valore);
            }
        }

        private void SaveConfig()
        {
            IniFile iniFile1 = new IniFile();
            foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(this, distanze))
                iniFile1.SetKeyValue(Sezione, p.Name, ((double)p.GetValue(this)).ToString(CultureInfo.InvariantCulture));
            iniFile1.Save(FileName);
        }

        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            SaveConfig();
        }

        /// <summary>
        /// What the grid shows: only the loop distances of the form, not all its Form properties
        /// (Mono's PropertyGrid ignores BrowsableAttributes).
        /// </summary>
        private class Vista : CustomTypeDescriptor
        {
            private LoopDistances owner;

            public Vista(LoopDistances o)
            {
                owner = o;
            }

            public override PropertyDescriptorCollection GetProperties()
            {
                return TypeDescriptor.GetProperties(owner, distanze);
            }

            public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
            {
                return GetProperties();
            }

            public override object GetPropertyOwner(PropertyDescriptor pd)
            {
                return owner;
            }
        }
    }
}
