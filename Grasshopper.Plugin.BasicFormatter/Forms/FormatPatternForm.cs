/*
 * Dialog for adding or editing a FormatPattern. The two Factory attributes make it the form for
 * both IFactoryNew and IFactoryEdit on FormatPattern. Its Name and Pattern text boxes bind to the
 * element held by khRoot. With DataSourceUpdateMode.OnPropertyChanged, every change to the text is
 * written into that element at once, not only when the box is validated. When a new object is
 * requested, OnAddingNew supplies an empty FormatPattern as the element to edit.
 */
namespace Grasshopper.Plugin.BasicFormatter.Forms
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using Dalritia.Core;
    using Dalritia.Framework.Forms;
    using Grasshopper.Plugin.BasicFormatter.Common;

    /// <summary>
    /// The dialog that the factory opens to add or edit a format pattern.
    /// </summary>
    [Factory(typeof(IFactoryNew), typeof(FormatPattern))]
    [Factory(typeof(IFactoryEdit), typeof(FormatPattern))]
    public class FormatPatternForm : EditForm
    {
        private Label label1;
        private Label label2;
        private TextBox PatternName;
        private TextBox Pattern;

        /// <summary>
        /// This runs after the base constructor, so tpGeneral and khRoot are used here without
        /// being created.
        /// </summary>
        public FormatPatternForm()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.PatternName = new TextBox();
            this.Pattern = new TextBox();
            // Layout stays suspended while the four controls are placed, and is resumed once at
            // the end.
            this.tpGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // khRoot
            // 
            this.khRoot.Type = typeof(FormatPattern);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 19);
            this.label1.Text = "Name";
            // 
            // PatternName
            // 
            this.PatternName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // Text follows the Name property of khRoot's current element; the true argument turns
            // on formatting for the binding.
            this.PatternName.DataBindings.Add(new Binding("Text", this.khRoot, "Name", true, DataSourceUpdateMode.OnPropertyChanged));
            // Its right edge is at 72 + 392 = 464; with the left and right anchors, the box widens
            // along with the dialog.
            this.PatternName.Location = new System.Drawing.Point(72, 16);
            this.PatternName.Name = "PatternName";
            this.PatternName.Size = new System.Drawing.Size(392, 20);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            // y 49 is 3 pixels below the box at 46, the same offset label1 (19) keeps from
            // PatternName (16).
            this.label2.Location = new System.Drawing.Point(16, 49);
            this.label2.Text = "Pattern";
            // 
            // Pattern
            // 
            this.Pattern.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Pattern.DataBindings.Add(new Binding("Text", this.khRoot, "Pattern", true, DataSourceUpdateMode.OnPropertyChanged));
            this.Pattern.Location = new System.Drawing.Point(72, 46);
            // Multiline with a vertical scrollbar, so a pattern longer than the box can still be
            // scrolled and edited.
            this.Pattern.Multiline = true;
            this.Pattern.Name = "Pattern";
            this.Pattern.ScrollBars = ScrollBars.Vertical;
            // Spans y 46 to 246; anchored on all four sides, so it grows both wider and taller
            // with the dialog.
            this.Pattern.Size = new System.Drawing.Size(392, 200);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.label1);
            this.tpGeneral.Controls.Add(this.PatternName);
            this.tpGeneral.Controls.Add(this.label2);
            this.tpGeneral.Controls.Add(this.Pattern);
            // 
            // FormatPatternForm
            // 
            this.Name = "FormatPatternForm";
            this.Text = "Format pattern";
            // ResumeLayout(false) skips an immediate pass, and PerformLayout then lays out the
            // page once with all four controls in place.
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A new pattern is what the dialog edits when the factory asks for a new one.
        /// </summary>
        protected override void OnAddingNew(AddingNewEventArgs e)
        {
            // NewObject is set before the base call, so the base receives an empty FormatPattern
            // whose Name and Pattern are null.
            e.NewObject = new FormatPattern();
            base.OnAddingNew(e);
        }
    }
}
