/*
 * Lets the user choose which contracts appear in the quote list. On load, the form fills a checked
 * list from GlobalInfo.g_oContractList, builds a name-to-id map, and ticks the names already in
 * GlobalInfo.f_QuoteDict. Confirm rebuilds f_QuoteDict from the ticked names, saves it through
 * q_fXml, and broadcasts the new list and then the full name map over a Terminal before closing.
 * The Terminal connects only in the load handler, so the broadcasts depend on load having run
 * first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarriRel.library;
using GarriRel.message; 

namespace TraderClient
{
    public partial class QuoteListFiltrateForm : GarriRel.tool.HSVistaForm
    {
        /// <summary>
        /// Maps the name of every contract to its id, whether or not it is ticked; Add throws if
        /// two contracts share a name.
        /// </summary>
        Dictionary<string, string> g_Dict = new Dictionary<string, string>();
        //消息服务中心
        private Terminal m_Terminal = new Terminal();
        private string m_szIdentity = string.Empty;
        public QuoteListFiltrateForm()
        {
            InitializeComponent();
        }

        private void QuoteListFiltrateForm_Load(object sender, EventArgs e)
        {
            this.SetMinMaxHide();
            this.VistaBackColor = GlobalInfo.g_cVistaFormColor;
            this.Icon = GlobalInfo.CustomerMainIcon;
           
           CheckedListBox_Filtrate.CheckOnClick = true;
            // Joins the form's string form with its window handle, so each open instance gets its
            // own terminal identity.
            m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
            m_Terminal.Identity = m_szIdentity;
            m_Terminal.Connect(TransferStation.ServerSite);
            foreach (ContractInfo CommodityInfo in GlobalInfo.g_oContractList)
            {
                     g_Dict.Add(CommodityInfo.m_szName, CommodityInfo.m_lId.ToString());  
                     CheckedListBox_Filtrate.Items.Add(CommodityInfo.m_szName);
            }

            // Saved entries are matched to items by display text only, so a saved name that no
            // longer matches any contract is silently ignored.
            if (GlobalInfo.f_QuoteDict.Count > 0)
            {
                for (int i = 0; i < CheckedListBox_Filtrate.Items.Count; i++)
                {
                    if (GlobalInfo.f_QuoteDict.ContainsKey(CheckedListBox_Filtrate.GetItemText(CheckedListBox_Filtrate.Items[i])))
                    {  
                        CheckedListBox_Filtrate.SetItemChecked(i, true);
                    }
                }
            }

        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void button_Confirm_Click(object sender, EventArgs e)
        {
            List<string> g_commodity = new List<string>();
            // Counts the ticked items first, so that with none ticked the saved filter is left
            // unchanged and the user is prompted instead.
            int idealNum = 0;
            for (int i = 0; i < CheckedListBox_Filtrate.Items.Count; i++)
            {
                if (CheckedListBox_Filtrate.GetItemChecked(i))
                {
                    idealNum++;
                }
            }
            if (idealNum > 0)
            {
                // Clearing before rebuilding drops unticked names: if the filter was {A, C} and A
                // and B are now ticked, the result is {A, B}.
                GlobalInfo.f_QuoteDict.Clear();
                for (int i = 0; i < CheckedListBox_Filtrate.Items.Count; i++)
                {
                    if (CheckedListBox_Filtrate.GetItemChecked(i))
                    {
                        g_commodity.Add(CheckedListBox_Filtrate.GetItemText(CheckedListBox_Filtrate.Items[i]));
                    }

                }
                foreach (string CommodityName in g_commodity)
                {
                    // Only names with a known id go into the filter.
                    if (g_Dict.ContainsKey(CommodityName))
                    {
                        GlobalInfo.f_QuoteDict.Add(CommodityName, g_Dict[CommodityName]);
                    }

                }
                // Writes the new filter to the XML file before the notices go out; the count check
                // above means XmlToSave never receives an empty dictionary from here.
                GlobalInfo.q_fXml.XmlToSave(GlobalInfo.f_QuoteDict);
                this.quoteFiltrateNotice();
                this.nsQuoteCloseNotice();
                this.Close();
            }
            else
            {
                MessageBox.Show("请选择您所关注的商品");
            }

        }

        /// <summary>
        /// Toggling the select-all box overwrites every item's tick, including ones the user set
        /// individually.
        /// </summary>
        private void checkBox_all_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_all.Checked)
            {
                for (int i = 0; i < CheckedListBox_Filtrate.Items.Count; i++)
                {
                    CheckedListBox_Filtrate.SetItemChecked(i, true);
                }
            }
            else {
                for (int i = 0; i < CheckedListBox_Filtrate.Items.Count; i++)
                {
                    CheckedListBox_Filtrate.SetItemChecked(i, false);
                }
            
            }
        }
        /// <summary>
        /// Publishes the chosen subset under the QUOTEMESSAGETYPE_PUSHLIST sign for the quote API.
        /// </summary>
        private void quoteFiltrateNotice()
        {
            HSMessageStruct handler = new HSMessageStruct();
            handler.Sign = string.Format(GlobalInfo.g_MsgFormat_Post,(int)QuoteMessageType.QUOTEMESSAGETYPE_PUSHLIST,(int)ApiType.API_QUOTE);
            handler.Content = GlobalInfo.f_QuoteDict;
            m_Terminal.Broadcast(handler.oMessageDocument);
        }
        /// <summary>
        /// Sends the complete name-to-id map of all contracts, not the filtered subset, under the
        /// PUSHNSCLOSE_INFO sign.
        /// </summary>
        private void nsQuoteCloseNotice()
        {
            HSMessageStruct handler = new HSMessageStruct();
            handler.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)QuoteMessageType.QUOTEMESSAGETYPE_PUSHNSCLOSE_INFO, (int)ApiType.API_QUOTE);
            handler.Content = g_Dict;
            m_Terminal.Broadcast(handler.oMessageDocument);
        }
    }
}
