/*
 * Reads two XML fragments from the Tag when the form loads: the build element sets the caption and
 * the card's ui type and entity, and the optional condition element sets its row filter. The card
 * is then bound and its controls are disabled, so the record can only be viewed. The close button
 * is also the CancelButton, so Escape closes the card too.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Sylelin.UI;
using Sylelin.UI.Controls;

namespace BeldaNia.UI.Dict
{
    /// <summary>
    /// Shows one record in a read-only card. The Tag names it:
    /// &lt;condition&gt;[No]= '..'&lt;/condition&gt;&lt;build ui_type='' entity='' card_title=''/&gt;.
    /// </summary>
    public class FormNormalCard : Form
    {
        public readonly PanCard Card = new PanCard { Dock = DockStyle.Fill };

        public FormNormalCard()
        {
            Size = new Size(860, 420);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            Button close = new Button { Text = "关闭(&C)", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
            Controls.Add(Card);
            Controls.Add(close);
            CancelButton = close;
        }

        protected override void OnLoad(EventArgs e)
        {
            XmlDocument tag = new XmlDocument();
            // The Tag is wrapped in an arg root because its two sibling elements would not parse
            // alone. A Tag that is not well-formed XML makes LoadXml throw. A Tag without a build
            // element leaves build null, and the next lines throw.
            tag.LoadXml("<arg>" + Tag + "</arg>");
            XmlElement build = (XmlElement)tag.DocumentElement.SelectSingleNode("build");
            XmlNode condition = tag.DocumentElement.SelectSingleNode("condition");
            Text = build.GetAttribute("card_title");
            Card.UiType = build.GetAttribute("ui_type");
            Card.Entity = build.GetAttribute("entity");
            // Without a condition element the card gets an empty condition. Otherwise the
            // element's text is passed on unchanged.
            Card.SqlCondition = condition == null ? "" : condition.InnerText;
            Card.BindData();
            Card.SetControlsEnabled(false);
            base.OnLoad(e);
        }
    }
}
