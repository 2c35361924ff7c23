/*
 * Sends one SMS text to a set of members. ReceiveMemberArray is public and is filled by
 * FormMermberMobilemessaeSenderSelect, which receives this form; the list box mirrors it after
 * that dialog closes. Send reloads the member base data, looks up each ID, and sends to the
 * member's 手机电话. It counts the successes and collects each failure with a reason, then reports
 * both in a single message box.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace WindowsApplicationMain.Member
{
    // 会员手机短信群发: the members chosen in FormMermberMobilemessaeSenderSelect (ReceiveMemberArray) get the message
    // at their 手机电话; members without a mobile phone are listed as not sent.
    public class FormMemberMessageSender : Form
    {
        /// <summary>
        /// Member IDs chosen as receivers; they are shown and sent as stored, with no duplicate
        /// check here.
        /// </summary>
        public ArrayList ReceiveMemberArray = new ArrayList();
        TextBox textBoxMessage = new TextBox();
        ListBox listBoxReceiver = new ListBox();

        public FormMemberMessageSender()
        {
            Name = "FormMemberMessageSender";
            Text = "会员手机短信群发";
            Label labelReceiver = new Label();
            labelReceiver.Text = "接收短信的会员：";
            labelReceiver.SetBounds(12, 12, 200, 20);
            listBoxReceiver.SetBounds(12, 35, 250, 200);
            Label labelMessage = new Label();
            labelMessage.Text = "短信内容：";
            labelMessage.SetBounds(275, 12, 200, 20);
            textBoxMessage.Multiline = true;
            textBoxMessage.MaxLength = 70;
            textBoxMessage.SetBounds(275, 35, 300, 200);
            Controls.AddRange(new Control[] { labelReceiver, listBoxReceiver, labelMessage, textBoxMessage });
            string[] Texts = { "选择会员(&S)", "发送(&F)", "关闭(&Q)" };
            // The handlers match Texts by index, so both arrays must stay the same length and
            // order.
            EventHandler[] Clicks = { buttonSelect_Click, buttonSend_Click, delegate { Close(); } };
            for (int i = 0; i < Texts.Length; i++)
            {
                Button button = new Button();
                button.Text = Texts[i];
                // Buttons sit 110 px apart in one row below the lists.
                button.SetBounds(12 + i * 110, 250, 100, 25);
                button.Click += Clicks[i];
                Controls.Add(button);
            }
            ClientSize = new System.Drawing.Size(590, 290);
        }

        private void buttonSelect_Click(object sender, EventArgs e)
        {
            new FormMermberMobilemessaeSenderSelect(this).ShowDialog(this);
            // The list is refreshed however the selection dialog was closed.
            ShowReceivers();
        }

        public void ShowReceivers()
        {
            listBoxReceiver.Items.Clear();
            foreach (object MemberID in ReceiveMemberArray)
                listBoxReceiver.Items.Add(MemberID);
        }

        private void buttonSend_Click(object sender, EventArgs e)
        {
            string Content = textBoxMessage.Text.Trim();
            // With no receivers, the missing-receiver message is shown even when the content is
            // also empty.
            if (ReceiveMemberArray.Count == 0 || Content == "")
            {
                MessageBox.Show(this, ReceiveMemberArray.Count == 0 ? "请先选择接收短信的会员。" : "“短信内容”不能为空。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string ErrorMessage = "", NotSent = "";
            int Sent = 0;
            // Forcing a reload means phone numbers are read fresh rather than from an earlier
            // load.
            FormMain.MemberBaseInfo.Loaded = false;
            if (!FormMain.MemberBaseInfo.Load(ref ErrorMessage))
            {
                MessageBox.Show(this, ErrorMessage, "装载会员基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            foreach (object MemberID in ReceiveMemberArray)
            {
                DataRow Member = FormMain.MemberBaseInfo.Decode(MemberID.ToString());
                string SendErrorMessage = "";
                // Short-circuiting means Send is called only for a found member with a non-blank
                // phone; everything else goes to the else branch.
                if (Member != null && Member["手机电话"].ToString().Trim() != "" && FormMain.mobileMessage.Send(Member["手机电话"].ToString().Trim(), MemberID.ToString(), Content, ref SendErrorMessage))
                    Sent++;
                else
                    NotSent += MemberID + (Member == null || Member["手机电话"].ToString().Trim() == "" ? "：没有手机电话" : "：" + SendErrorMessage.Split('\n')[0]) + "\n";
            }
            // The not-sent section is added only when at least one member failed.
            MessageBox.Show(this, "已经发送 " + Sent + " 条短信。" + (NotSent == "" ? "" : "\n\n以下会员没有发送：\n" + NotSent), "短信发送", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
