using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace SetDateFromJSON
{
    /// <summary>
    /// Help > About: the product name, version, copyright, company and description of the
    /// assembly, and an OK button that closes the box.
    /// </summary>
    public class AboutBox1 : Form
    {
        public AboutBox1()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            this.Text = "About " + assembly.GetCustomAttribute<AssemblyTitleAttribute>().Title;
            string[] lines =
            {
                assembly.GetCustomAttribute<AssemblyProductAttribute>().Product,
                "Version " + assembly.GetName().Version.ToString(),
                assembly.GetCustomAttribute<AssemblyCopyrightAttribute>().Copyright,
                assembly.GetCustomAttribute<AssemblyCompanyAttribute>().Company,
                assembly.GetCustomAttribute<AssemblyDescriptionAttribute>().Description
            };
            for (int i = 0; i < lines.Length; i++)
            {
                Label label = new Label();
                label.Name = "lblLine" + i.ToString();
                label.Text = lines[i];
                label.Location = new Point(12, 12 + 30 * i);
                // Only the last line, the description, is 60 pixels high, so it can wrap. It ends
                // at y=192, just above the OK button at y=200.
                label.Size = new Size(400, i == lines.Length - 1 ? 60 : 24);
                this.Controls.Add(label);
            }
            Button okButton = new Button();
            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(337, 200);
            okButton.Click += (sender, e) => Close();
            this.Controls.Add(okButton);
            // Makes Enter press OK.
            this.AcceptButton = okButton;
            this.ClientSize = new Size(424, 240);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
