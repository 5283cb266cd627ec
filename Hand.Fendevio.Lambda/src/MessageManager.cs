/*
 * Loads message definitions from an XML stream, keyed by their ID attribute, and shows one at a
 * time as a modal card. MessageShow copies a definition's title, texts, icon, default and cancel
 * keys and Button elements into a MessageSetting and a button list. MessageCard then lays out
 * fixed-position controls from these and records the key of the button that was clicked. If the
 * card closes without a button click, the returned key is the cancel key.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Hand.Fendevio.Lambda
{
    /// <summary>
    /// メッセージ カードに表示するアイコンの種類
    /// </summary>
    public enum MessageIconType
    {
        Information,
        Warning
    }

    /// <summary>
    /// プログラムのメッセージデータを持ち、ID からメッセージ カードを表示します。
    /// </summary>
    public class MessageManager
    {
        /// <summary>
        /// When two Message elements share an ID, the later one replaces the earlier one, because
        /// the indexer overwrites.
        /// </summary>
        private readonly Dictionary<string, XElement> messages = new Dictionary<string, XElement>();

        /// <summary>
        /// メッセージデータ (XML) から作ります。
        /// </summary>
        public MessageManager(Stream data_)
        {
            // Only direct Message children of the root are read.
            foreach (XElement message in XDocument.Load(data_).Root.Elements("Message"))
            {
                // A Message with no ID attribute gives a null key, and the dictionary indexer
                // throws ArgumentNullException for it.
                messages[(string)message.Attribute("ID")] = message;
            }
        }

        /// <summary>
        /// メッセージ カードをモーダルで表示し、押されたボタンのキーを返します。
        /// 知らない ID は LambdaException です。
        /// </summary>
        public virtual string MessageShow(string id_)
        {
            XElement message;
            if (!messages.TryGetValue(id_, out message))
            {
                throw new LambdaException("メッセージがありません : " + id_);
            }

            using (MessageSetting setting = new MessageSetting())
            {
                setting.ID = id_;
                setting.Title = (string)message.Attribute("Title");
                setting.MessageMain = (string)message.Element("MessageMain");
                setting.MessageDetail = (string)message.Element("MessageDetail");
                // IconType must exactly name a MessageIconType member. A missing attribute makes
                // Enum.Parse throw ArgumentNullException, and an unknown name throws
                // ArgumentException.
                setting.IconType = (MessageIconType)Enum.Parse(typeof(MessageIconType), (string)message.Attribute("IconType"));
                // AcceptButton and CancelButton hold button IDs, not button texts; MessageCard
                // compares them with each button's ID.
                setting.AcceptButton = (string)message.Attribute("AcceptButton");
                setting.CancelButton = (string)message.Attribute("CancelButton");

                MessageButtonCollection buttons = new MessageButtonCollection();
                foreach (XElement element in message.Elements("Button"))
                {
                    MessageButton button = new MessageButton();
                    button.ID = (string)element.Attribute("ID");
                    button.Text = (string)element.Attribute("Text");
                    button.Tooltip = (string)element.Attribute("Tooltip");
                    // Every button is created enabled.
                    button.Enable = true;
                    buttons.Add(button);
                    setting.Button.Add(button.ID);
                }

                // The card and the setting are both disposed on leaving these blocks, so
                // PressedKey is read while the card still exists.
                using (MessageCard card = new MessageCard(setting, buttons))
                {
                    card.ShowDialog();
                    // The result of ShowDialog is ignored; the key alone tells the caller which
                    // button was used.
                    return card.PressedKey;
                }
            }
        }
    }

    /// <summary>
    /// メッセージ カード: タイトル、アイコン、メインメッセージ、詳細、最下段に ID とボタン。
    /// </summary>
    internal class MessageCard : Form
    {
        /// <summary>
        /// A single ToolTip serves all buttons. It is not a child control, so Dispose releases it
        /// explicitly.
        /// </summary>
        private readonly ToolTip toolTip = new ToolTip();

        /// <summary>
        /// Starts as the cancel key and changes only when a button is clicked.
        /// </summary>
        internal string PressedKey { get; private set; }

        internal MessageCard(MessageSetting setting_, MessageButtonCollection buttons_)
        {
            Text = setting_.Title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(460, 190);
            // Closing the card from the title bar leaves this value, so a dismissed card reports
            // the cancel key.
            PressedKey = setting_.CancelButton;

            PictureBox icon = new PictureBox();
            icon.Image = (setting_.IconType == MessageIconType.Warning ? SystemIcons.Warning : SystemIcons.Information).ToBitmap();
            icon.SetBounds(16, 16, 32, 32);

            Label main = new Label();
            main.Text = setting_.MessageMain;
            main.Font = new Font(Font, FontStyle.Bold);
            main.SetBounds(64, 16, 380, 40);

            Label detail = new Label();
            detail.Text = setting_.MessageDetail;
            detail.SetBounds(64, 60, 380, 70);

            Label id = new Label();
            id.Text = setting_.ID;
            id.SetBounds(16, 156, 140, 20);

            Controls.AddRange(new Control[] { icon, main, detail, id });

            // Right-aligns the buttons, each taking 96 px (88 wide plus an 8 px gap). With two
            // buttons the first starts at 460 - 16 - 2 × 96 = 252 and the second ends at 436,
            // which is 24 px from the right edge.
            int left = ClientSize.Width - 16 - buttons_.Count * 96;
            foreach (MessageButton messageButton in buttons_)
            {
                Button button = new Button();
                button.Text = messageButton.Text;
                button.UseMnemonic = true;
                button.Enabled = messageButton.Enable;
                button.SetBounds(left, 150, 88, 28);
                // Copied into a local so each click handler keeps its own button's ID.
                string key = messageButton.ID;
                // Setting DialogResult on a modal form closes it, which ends ShowDialog in
                // MessageShow.
                button.Click += delegate { PressedKey = key; DialogResult = DialogResult.OK; };
                toolTip.SetToolTip(button, messageButton.Tooltip);
                Controls.Add(button);
                // If no button ID equals these keys, the card has no default button for Enter or
                // cancel button for Escape.
                if (key == setting_.AcceptButton)
                {
                    AcceptButton = button;
                }
                if (key == setting_.CancelButton)
                {
                    CancelButton = button;
                }
                left += 96;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
