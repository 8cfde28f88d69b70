/*
 * Connects the trader client to the server over a WebSocket and relays what arrives to the local
 * message bus through an HSMessageClient. The constructor sets up the local client and the quote
 * manager, opens the socket, starts a background thread that drains queued server replies, and
 * queues a heartbeat loop on the thread pool. Socket messages go one of two ways. Heartbeat
 * replies are handled right away on the socket's event thread. All other messages are put into
 * m_arrSocketResp, where the worker thread parses them by message id, updates the global quote and
 * cache stores and broadcasts typed notices. Local CMD messages can rebuild the socket, always
 * through DisposeWebSocket followed by CreatWebSocket, or stop everything through Dispose, which
 * clears the two loop flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using Newtonsoft.Json;
using WebSocket4Net;
using GarriRel.message;
using GarriRel.library;

namespace TraderClient
{
    /// <summary>
    /// 交易客户端连接会话
    /// </summary>
    class SocketConnect
    {
        /// <summary>
        /// 本地通讯实体
        /// </summary>
        HSMessageClient m_oMessageClient = null;
        /// <summary>
        /// WebSocket连接会话
        /// </summary>
        WebSocket m_oWebSocket = null;
        /// <summary>
        /// 用于保存接收到的Web连接回复信息的容器
        /// </summary>
        MessageArrayList m_arrSocketResp = null;
        /// <summary>
        /// 处理接收到的Web连接回复信息的线程
        /// </summary>
        Thread m_thSocketResp = null;

        /// <summary>
        /// 服务专属名
        /// </summary>
        public string ServiceIdentity { get; set; }

        /// <summary>
        /// 行情回复信息处理线程的开关标志
        /// </summary>
        bool m_bSocketResp = true;
        /// <summary>
        /// 心跳包控制标志
        /// </summary>
        bool m_bReqHeartFlag = true;

        /// <summary>
        /// 构造函数
        /// </summary>
        public SocketConnect()
        {
            // Every step below runs inside one try block, so an exception is logged and the object
            // is still returned half built. For example, if CreatWebSocket throws, the reply
            // queue, the worker thread and the heartbeat loop are never created.
            try
            {
                // The class does not override ToString, so the identity is its full type name. The
                // same value is used as the local client's Identity and as the Sender of outgoing
                // broadcasts.
                ServiceIdentity = ToString();
                //实例化本地通讯实体
                m_oMessageClient = new HSMessageClient();
                // Receivers and Notify calls address this session by this identity.
                m_oMessageClient.Identity = ServiceIdentity;
                m_oMessageClient.ServiceSite = HSMessageServer.ServerSite;
                // Messages from other local services reach Message_MessageReceived, which acts
                // only on CMD messages.
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);

                //行情管理处理类初始化
                QuoteManager.Instance.Interval = 500;
                // The handler is attached before Init runs, so any quote the manager raises from
                // then on is rebroadcast by Instance_ReceivedQuoteEvent.
                QuoteManager.Instance.ReceivedQuoteEvent += new ReceivedQuoteHandler(Instance_ReceivedQuoteEvent);
                // The manager is given the global contract list. Its other input comes from
                // HandleQuote calls made by the worker thread.
                QuoteManager.Instance.Init(GlobalInfo.g_oContractList);

                //建立与通迅服务器的连接
                CreatWebSocket();

                //实例化收到的WebSocket连接会话信息容器
                m_arrSocketResp = new MessageArrayList();
                //开启“WebSocket连接会话回复信息处理”线程
                m_thSocketResp = new Thread(QuoteRespThreadMethod);
                // As a background thread it does not keep the process alive. Its loop ends only
                // when Dispose clears m_bSocketResp.
                m_thSocketResp.IsBackground = true;
                // This thread is the only consumer of m_arrSocketResp. The socket's
                // MessageReceived handler is the only producer.
                m_thSocketResp.Start();

                //进程池开启心跳连接
                WaitCallback oQuoteWaitCallback = new WaitCallback(ReqHeartMethd);
                // The heartbeat loop is queued only here. Rebuilding the socket later does not
                // start another loop, and a loop that has stopped is never restarted for this
                // instance.
                ThreadPool.QueueUserWorkItem(oQuoteWaitCallback);
            }
            catch (Exception ex)
            {
                // Failures are only written to the program log. Nothing is rethrown to the caller.
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Quote处理
        /// 生成消息通知其他客户端
        /// </summary>
        /// <param name="quote"></param>
        void Instance_ReceivedQuoteEvent(Quote quote)
        {
            // Forwards quotes raised by QuoteManager to every local listener under the Quote
            // service sign.
            HSMessageStruct hsBroadcast = new HSMessageStruct();
            // The sign is formed by filling GlobalInfo.g_MsgFormat_Post with the target message
            // type and the local-client service id. Every broadcast in this class follows the same
            // pattern.
            hsBroadcast.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)enWebSiteServices.Quote, (int)enLocalServices.LocalClient);
            hsBroadcast.Sender = ServiceIdentity;
            // The broadcast carries quote.Copy(), not the instance the manager raised.
            hsBroadcast.Content = quote.Copy();
            // Broadcast goes to all local clients. Notify, used for the open-price request further
            // down, goes to one named receiver.
            m_oMessageClient.Broadcast(hsBroadcast.oMessageDocument);
        }

        /// <summary>
        /// 注销会话服务
        /// </summary>
        public void Dispose()
        {
            //终止“Web连接会话回复信息处理”线程
            m_bSocketResp = false;
            // Both loops read their flag only at the top of an iteration. The worker stops within
            // about a millisecond, but the heartbeat loop can be in its 60-second sleep and so may
            // end up to a minute later.
            m_bReqHeartFlag = false;

            //关闭WebSocket
            if (m_oWebSocket.State == WebSocketState.Open)
            {
                // The socket is closed only when it is Open. Its event handlers stay attached,
                // unlike in DisposeWebSocket.
                m_oWebSocket.Close();
            }
        }

        #region WebSocket管理类
        /// <summary>
        /// 产生WebSocket管理类
        /// 1.防止会话断开后不能再连接
        /// 2.WebSocket管理类只能使用一次
        /// </summary>
        void CreatWebSocket()
        {
            // The URL is the selected service's WebSocket URL with the login session string
            // appended directly, with no separator between them. The session must therefore
            // already be set before this runs.
            m_oWebSocket = new WebSocket(string.Format("{0}{1}", GlobalInfo.g_oCurSelService.CurSelLink_FullUrl_WebSocket, GlobalInfo.g_oLoginInfo.m_szSession));
            // Both handlers are attached before Open, so the first state change and the first
            // message are not missed.
            m_oWebSocket.MessageReceived += new EventHandler<MessageReceivedEventArgs>(oWebSocket_MessageReceived);
            m_oWebSocket.StateChange += new EventHandler<ConnectStateChangeEventArgs>(oWebSocket_StateChange);
            // The result of opening is reported through StateChange, which oWebSocket_StateChange
            // broadcasts to local clients.
            m_oWebSocket.Open();
        }
        /// <summary>
        /// 释放WebSocket管理类
        /// 1.防止会话断开后不能再连接
        /// 2.WebSocket管理类只能使用一次
        /// </summary>
        void DisposeWebSocket()
        {
            // Tears down the current socket so that CreatWebSocket can put a fresh instance in the
            // field.
            try
            {
                if (m_oWebSocket != null)
                {
                    // The handlers are detached before Close. Closing the old socket therefore
                    // does not broadcast a state change or queue any more of its messages.
                    m_oWebSocket.MessageReceived -= oWebSocket_MessageReceived;
                    m_oWebSocket.StateChange -= oWebSocket_StateChange;
                    // Close is skipped only for a socket that is already Closed. Sockets that are
                    // connecting or closing are still told to close.
                    if (m_oWebSocket.State != WebSocketState.Closed)
                    {
                        m_oWebSocket.Close();
                    }
                    // Clearing the field is what CreatWebSocket relies on. Until it runs again,
                    // the heartbeat loop and MsgRequest find a null socket, throw, and log the
                    // exception.
                    m_oWebSocket = null;
                }
            }
            catch (Exception ex)
            {
                // The field is cleared on failure too, so a Close that throws still leaves room
                // for a new socket.
                m_oWebSocket = null;
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region 本地服务通迅接口
        /// <summary>
        /// 本地服务通迅接口---内部间接收信息处理函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            // Casting Annex to HSMessageStruct throws for any other type. The exception is caught
            // and logged here.
            try
            {
                HSMessageStruct msg = (HSMessageStruct)e.Message.Annex;
                if (msg != null)
                {
                    // Only CMD messages are acted on. Every other message type arriving on the
                    // local bus is ignored by this class.
                    if (msg.MsgType == enHSMessageType.CMD)
                    {
                        //处理命令信息
                        MsgRequest(msg);
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 处理CMD消息请求
        /// </summary>
        /// <param name="msg"></param>
        void MsgRequest(HSMessageStruct msg)
        {
            try
            {
                if (msg != null)
                {
                    // The switch compares msg.MsgId with emMessageType command ids. Unknown ids
                    // fall through to default and do nothing.
                    switch (msg.MsgId)
                    {
                        //无查看权限
                        case ((int)emMessageType.CMD_NoSeePermission):
                            //释放行情服务类
                            DisposeWebSocket();
                            //产生行情服务类
                            CreatWebSocket();
                            // When a no-view-permission command arrives, the socket is rebuilt
                            // whatever state it is in. The new socket reuses the current session
                            // string in its URL.
                            break;
                        //交易员退出登录
                        case ((int)emMessageType.CMD_Logout):
                            //关闭服务对象
                            Dispose();
                            // Logging out stops both loops and closes the socket through Dispose.
                            // The local message client stays subscribed.
                            break;
                        //Web会话异常
                        case ((int)emMessageType.CMD_WebInterruption):
                            //WebSocket连接关闭
                            if (m_oWebSocket.State == WebSocketState.Closed)
                            {
                                // A web-interruption command rebuilds the socket only when it is
                                // already Closed. A socket that is open, connecting or closing is
                                // left as it is.
                                DisposeWebSocket();
                                CreatWebSocket();
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Command failures, including a null socket during a rebuild, are logged and
                // swallowed.
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region WebSocket
        /// <summary>
        /// WebSocket连接状态发生变化
        /// </summary>
        /// <param name="status"></param>
        void oWebSocket_StateChange(object sender, ConnectStateChangeEventArgs status)
        {
            // Every connection state change is broadcast as SYS_WebState, with the raw event args
            // as content.
            HSMessageStruct hsBroadcast = new HSMessageStruct();
            // Unlike the other broadcasts in this class, no Sender is set here.
            hsBroadcast.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)emMessageType.SYS_WebState, (int)enLocalServices.LocalClient);
            hsBroadcast.Content = status;
            m_oMessageClient.Broadcast(hsBroadcast.oMessageDocument);
        }

        /// <summary>
        /// WebSocket连接服务器回复信息处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void oWebSocket_MessageReceived(object sender, MessageReceivedEventArgs e)
        {
            try
            {
                // The empty Head_resp is replaced at once by the deserialized head. The only point
                // of this instance is that the variable is never unassigned.
                Head_resp head_Resp = new Head_resp();
                MyJson json = new MyJson(e.Message);
                // Only the head section of the packet is deserialized here. The body is read later
                // and separately, depending on pi.
                head_Resp = JsonConvert.DeserializeObject<Head_resp>(json.GetDirValueByKey(json.Content, MyKeys.DataPacket_head));
                if (head_Resp == null)
                {
                    // A message whose head deserializes to null is dropped silently, without
                    // logging.
                    return;
                }

                // pi selects the handling. The value the code labels heartbeat is handled inline
                // on the socket event thread. Every other value is queued for the worker thread.
                switch (head_Resp.pi)
                {
                    //心跳
                    case 3101:
                        // A negative rid in a heartbeat reply is treated as a refusal. The
                        // server's rid and rmsg are sent to local clients as an ErrMsg.
                        if (head_Resp.rid < 0)
                        {
                            // Nothing is done if the socket is no longer Open, so a refusal that
                            // arrives while the socket is closing produces no broadcast.
                            if (m_oWebSocket.State == WebSocketState.Open)
                            {
                                // Clearing the flag ends the heartbeat loop for good, because only
                                // the constructor starts it.
                                m_bReqHeartFlag = false;

                                HSMessageStruct hsBroadcast = new HSMessageStruct();
                                hsBroadcast.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)emMessageType.CMD_NoTradePermission, (int)enLocalServices.LocalClient);
                                ErrMsg err = new ErrMsg();
                                err.ErrCode = head_Resp.rid;
                                err.ErrMessage = head_Resp.rmsg;
                                hsBroadcast.Content = err;
                                m_oMessageClient.Broadcast(hsBroadcast.oMessageDocument);
                                //强制关闭
                                m_oWebSocket.Close();
                            }
                        }
                        else
                        {
                            // With a non-negative rid, the heartbeat body is read as key/value
                            // pairs holding server time, trade date and market status.
                            MyDictionary<string, object> dic = json.GetDictionary(MyKeys.DataPacket_body);
                            if (dic.ContainsKey(MyKeys.Heart_tradetime))
                            {
                                // The DateTime.Now value is overwritten by TryParse. If parsing
                                // fails, g_dbServerTimeDelay keeps its previous value.
                                DateTime dtNow = DateTime.Now;
                                //服务器与客户端时间延时
                                if (DateTime.TryParse(dic[MyKeys.Heart_tradetime].ToString(), out dtNow))
                                {
                                    // The delay is the server time minus the local time, in
                                    // seconds. For example, server 10:00:05 and local 10:00:02
                                    // give +3.0, and a local clock ahead of the server gives a
                                    // negative value.
                                    GlobalInfo.g_dbServerTimeDelay = dtNow.Subtract(DateTime.Now).TotalSeconds; //s
                                }
                            }

                            //交易日判断
                            if (dic.ContainsKey(MyKeys.Heart_tedate))
                            {
                                MarketStatusInfo oMarketStatusInfo = new MarketStatusInfo();
                                // The trade date is copied only when the tedate key exists. A
                                // market-status broadcast is therefore only possible in that case.
                                oMarketStatusInfo.m_szTradeDate = dic[MyKeys.Heart_tedate].ToString();
                                if (dic.ContainsKey(MyKeys.Heart_mtstatus))
                                {
                                    // TryParse writes straight into the struct field. An
                                    // unparsable status stops the broadcast.
                                    if (int.TryParse(dic[MyKeys.Heart_mtstatus].ToString(), out oMarketStatusInfo.m_iStatus))
                                    {
                                        // The status is broadcast only when it differs from
                                        // GlobalInfo.g_iMarketStatus. This method never writes
                                        // that global, so every heartbeat reply rebroadcasts the
                                        // notice while the two values differ.
                                        if (GlobalInfo.g_iMarketStatus != oMarketStatusInfo.m_iStatus)
                                        {
                                            HSMessageStruct hsBroadcast = new HSMessageStruct();
                                            hsBroadcast.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)emMessageType.Notice_MarketStatus, (int)enLocalServices.LocalClient);
                                            hsBroadcast.Sender = ServiceIdentity;
                                            hsBroadcast.Content = oMarketStatusInfo;
                                            m_oMessageClient.Broadcast(hsBroadcast.oMessageDocument);
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    //默认处理
                    default:
                        HSMessageStruct hsMsg = new HSMessageStruct();
                        // Every message that is not a heartbeat is wrapped with a sign built from
                        // g_MsgFormat, using the server's pi, the MsgDeal timer value and
                        // g_iMsgQuantity.
                        hsMsg.Sign = string.Format(GlobalInfo.g_MsgFormat, head_Resp.pi, (int)emLocalTimer.MsgDeal, GlobalInfo.g_iMsgQuantity);
                        hsMsg.Sender = ServiceIdentity;
                        // The raw JSON text is kept as content. The worker re-parses it according
                        // to the message kind.
                        hsMsg.Content = e.Message;
                        // This is the only place items enter the queue. AddLock is the locking
                        // add, because the worker thread reads and removes entries at the same
                        // time.
                        m_arrSocketResp.AddLock(hsMsg);
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// WebSocket连接回复信息处理线程
        /// </summary>
        void QuoteRespThreadMethod()
        {
            // The loop keeps polling until Dispose clears m_bSocketResp. It handles at most one
            // queued message per pass.
            while (m_bSocketResp)
            {
                try
                {
                    //会话回复信息处理
                    if (m_arrSocketResp.Count > 0)
                    {
                        // Each pass takes the entry at index 0. Count and the indexer are read
                        // without holding a lock while the socket thread may be adding entries.
                        HSMessageStruct hsMsg = (HSMessageStruct)m_arrSocketResp[0];
                        if (hsMsg != null)
                        {
                            // The entry is removed by its Sign before it is processed. A message
                            // that then throws is logged and is not retried.
                            m_arrSocketResp.RemoveLock(hsMsg.Sign);

                            // MsgId is compared against server service and method ids, not the
                            // local emMessageType ids used when broadcasting.
                            switch (hsMsg.MsgId)
                            {
                                //行情
                                case ((int)enWebSiteServices.Quote):
                                    // Collects the ids of contracts in this batch whose today's
                                    // open price is not yet known, so they can be requested
                                    // together.
                                    ArrayList arlContract = new ArrayList(); // 无今日开盘价合约队列

                                    MyJson jsonQuote = new MyJson(hsMsg.Content as string);
                                    // Only the body of the quote packet is handed to TransQuote.
                                    string szBody = jsonQuote.GetDirValueByKey(jsonQuote.Content, MyKeys.DataPacket_body);

                                    TransQuote oTransQuote = new TransQuote(szBody);
                                    // When the conversion returns null, nothing is stored or
                                    // broadcast and no open-price request is made.
                                    List<Quote> oIncrementQuote = oTransQuote.TransToQuoteList();

                                    if (oIncrementQuote != null)
                                    {
                                        foreach (Quote q in oIncrementQuote)
                                        {
                                            HSMessageStruct hsBroadcast = new HSMessageStruct();
                                            hsBroadcast.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)emMessageType.UI_Quote, (int)enLocalServices.LocalClient);
                                            hsBroadcast.Sender = ServiceIdentity;

                                            // Each quote is added, as a copy, to the global
                                            // current-quote list.
                                            GlobalInfo.g_oQuoteList.AddLock(q.Copy());

                                            // 历史行情加入
                                            if (GlobalInfo.m_dirHisQuote.ContainsKey(q.id))
                                            {
                                                // Every quote is also appended to its contract's
                                                // history list, keyed by quote id.
                                                GlobalInfo.m_dirHisQuote[q.id].AddLock(q.Copy());
                                            }
                                            else
                                            {
                                                // The history list for a contract id is created the
                                                // first time a quote for that id arrives.
                                                GlobalInfo.m_dirHisQuote.Add(q.id, new HisQuoteArrayList());
                                                GlobalInfo.m_dirHisQuote[q.id].AddLock(q.Copy());
                                            }

                                            hsBroadcast.Content = q.Copy();
                                            // One UI_Quote broadcast is sent per quote, so a batch
                                            // of 5 quotes produces 5 broadcasts.
                                            m_oMessageClient.Broadcast(hsBroadcast.oMessageDocument);

                                            //行情管理处理方法
                                            QuoteManager.Instance.HandleQuote(q);

                                            // 处理今日开盘价
                                            ContractInfo oContract = GlobalInfo.g_oContractList.GetLock(q.id);
                                            // The check uses <= 0, so a contract whose open price
                                            // is still 0 (or negative) is added to the request
                                            // list. Contracts missing from g_oContractList are
                                            // skipped.
                                            if (oContract != null &&
                                                oContract.m_dbTodayOpenPrice <= 0) // 刚获取的数据只判断是否为0即可
                                            {
                                                // The same id is requested again in every later
                                                // batch while its stored open price stays at or
                                                // below 0.
                                                arlContract.Add(oContract.m_lId);
                                            }
                                        }
                                    }

                                    // At most one open-price request is sent per quote batch,
                                    // covering all the ids collected above.
                                    if (arlContract.Count > 0)
                                    {
                                        HSMessageStruct hsBroadcast = new HSMessageStruct();
                                        hsBroadcast.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)enWebSiteMethod.Contract_Request_Todayopenprice, (int)emLocalTimer.MsgRequest, GlobalInfo.g_iMsgQuantity);
                                        hsBroadcast.Sender = ServiceIdentity;
                                        // The request is addressed only to the
                                        // business-communication service's identity, which is why
                                        // Notify is used instead of Broadcast.
                                        hsBroadcast.Receiver = Program.g_BizComm.ServiceIdentity;

                                        Dictionary<string, object> dicParameta = new Dictionary<string, object>();
                                        // The whole ArrayList of contract ids is passed under the
                                        // Contract_id key.
                                        dicParameta.Add(MyKeys.Contract_id, arlContract);

                                        hsBroadcast.Content = dicParameta;
                                        m_oMessageClient.Notify(hsBroadcast.Receiver, hsBroadcast.oMessageDocument);
                                    }
                                    break;
                                //实际交易通知
                                case (int)enWebSiteMethod.Notice_Trade:
                                    MyJson jsonTrade = new MyJson(hsMsg.Content as string);
                                    // Trade notices are read from the noticeinfo table under the
                                    // body. Only the first row is used.
                                    DataTable dtTrade = jsonTrade.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.DataPacket_body_noticeinfo));
                                    LimitOrderTradeInfo oLimitOrderTradeInfo = new LimitOrderTradeInfo();
                                    if (dtTrade != null && dtTrade.Rows.Count > 0)
                                    {
                                        // Each field is parsed with TryParse. A value that fails
                                        // to parse leaves the field at its default, so a bad did
                                        // stays 0.
                                        long.TryParse(dtTrade.Rows[0][MyKeys.LimitOrder_Trade_did].ToString(), out oLimitOrderTradeInfo.m_lDid);
                                        oLimitOrderTradeInfo.m_strOrderNumber = dtTrade.Rows[0][MyKeys.LimitOrder_Trade_ordernumber].ToString();
                                        oLimitOrderTradeInfo.m_strTradeNumber = dtTrade.Rows[0][MyKeys.LimitOrder_Trade_tradenumber].ToString();
                                        oLimitOrderTradeInfo.m_szTradeTime = dtTrade.Rows[0][MyKeys.LimitOrder_Trade_time].ToString();
                                        decimal.TryParse(dtTrade.Rows[0][MyKeys.LimitOrder_Trade_qty].ToString(), out oLimitOrderTradeInfo.m_dbQty);
                                        decimal.TryParse(dtTrade.Rows[0][MyKeys.LimitOrder_Trade_price].ToString(), out oLimitOrderTradeInfo.m_dbTradePrice);
                                        int.TryParse(dtTrade.Rows[0][MyKeys.LimitOrder_Trade_ocflag].ToString(), out oLimitOrderTradeInfo.m_iOpenCloseFlag);
                                        int.TryParse(dtTrade.Rows[0][MyKeys.LimitOrder_Trade_bsflag].ToString(), out oLimitOrderTradeInfo.m_iBuySellFlag);
                                        // Content is replaced with the typed record only when the
                                        // table has rows. Otherwise the raw JSON string stays as
                                        // content.
                                        hsMsg.Content = oLimitOrderTradeInfo;
                                    }
                                    //判断通知是不是发给自己的
                                    if (oLimitOrderTradeInfo.m_lDid == GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid)
                                    {
                                        //保存到缓存
                                        MyCache.Instance().SaveToCache(hsMsg);
                                        //实例化并传递消息
                                        hsMsg.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)emMessageType.Notice_Trade, (int)enLocalServices.LocalClient);
                                        // The notice is cached first and then re-signed as
                                        // Notice_Trade and broadcast, but only when its did
                                        // matches the logged-in trader's. An empty table leaves
                                        // did at 0, so such a notice is forwarded only when the
                                        // trader's did is also 0.
                                        m_oMessageClient.Broadcast(hsMsg.oMessageDocument);
                                    }
                                    break;
                                //锁定合约通知
                                case (int)enWebSiteServices.Notice_ContractLockStatus:
                                    // Contract-lock notices are not parsed. The raw JSON is
                                    // re-signed and broadcast to every local client.
                                    hsMsg.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)emMessageType.Notice_ContractLockStatus, (int)enLocalServices.LocalClient);
                                    m_oMessageClient.Broadcast(hsMsg.oMessageDocument);
                                    break;
                                //下杠仓通知
                                case (int)enWebSiteMethod.Notice_Deal:
                                    // Deal notices follow the same first-row, did-matching rules
                                    // as trade notices.
                                    MyJson jsonDeal = new MyJson(hsMsg.Content as string);
                                    //强制平仓通知
                                    DataTable dtDeal = jsonDeal.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.DataPacket_body_noticeinfo));
                                    ZhanCangInfo oZhanCangInfo = new ZhanCangInfo();
                                    if (dtDeal != null && dtDeal.Rows.Count > 0)
                                    {
                                        long.TryParse(dtDeal.Rows[0][MyKeys.ZhanCang_System_did].ToString(), out oZhanCangInfo.m_lDid);
                                        oZhanCangInfo.m_szDealTime = dtDeal.Rows[0][MyKeys.ZhanCang_System_deal_time].ToString();
                                        oZhanCangInfo.m_content = dtDeal.Rows[0][MyKeys.ZhanCang_System_deal_content].ToString();
                                        // The deal type is parsed into m_type. A value that fails
                                        // to parse leaves m_type at its default.
                                        int.TryParse(dtDeal.Rows[0][MyKeys.ZhanCang_System_deal_type].ToString(), out oZhanCangInfo.m_type);
                                        hsMsg.Content = oZhanCangInfo;
                                    }

                                    if (oZhanCangInfo.m_lDid == GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid)
                                    {
                                        //保存到缓存
                                        MyCache.Instance().SaveToCache(hsMsg);
                                        //实例化并传递消息
                                        hsMsg.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)emMessageType.Notice_Deal, (int)enLocalServices.LocalClient);
                                        // After the typed deal notice, a second, generic
                                        // board-message broadcast follows.
                                        m_oMessageClient.Broadcast(hsMsg.oMessageDocument);

                                        // The generic notice carries a fixed title and text and
                                        // the local time formatted as "yyyy-MM-dd HH:mm:ss". The
                                        // deal details themselves appear only in the Notice_Deal
                                        // broadcast.
                                        NewsInfo newsInfo = new NewsInfo();
                                        HSMessageStruct msg = new HSMessageStruct();
                                        newsInfo.m_szTitle = "公告通知";
                                        newsInfo.m_szMsg = "您有新公告";
                                        newsInfo.m_szTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                        msg.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)emMessageType.Notice_BoardMsg, (int)enLocalServices.LocalClient);
                                        msg.Content = newsInfo;
                                        m_oMessageClient.Broadcast(msg.oMessageDocument);
                                    }
                                    break;
                                //公告消息通知
                                case (int)enWebSiteMethod.Notice_BoardMsg:
                                    // Board messages are not filtered by trader. Every one of them
                                    // is cached and announced.
                                    NewsInfo news = new NewsInfo();
                                    news.m_szTitle = "公告通知";
                                    news.m_szMsg = "您有新公告";
                                    news.m_szTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                                    //保存到缓存
                                    MyCache.Instance().SaveToCache(hsMsg);
                                    //实例化并传递消息              
                                    hsMsg.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)emMessageType.Notice_BoardMsg, (int)enLocalServices.LocalClient);
                                    // The content is then replaced, so local clients receive only
                                    // the fixed title, text and local time, never the server's
                                    // text.
                                    hsMsg.Content = news;
                                    m_oMessageClient.Broadcast(hsMsg.oMessageDocument);
                                    break;
                                //公告推送通知
                                case (int)enWebSiteMethod.Notice_Publish:
                                    MyJson json = new MyJson(hsMsg.Content as string);
                                    // This notice carries a market status and trade date, read
                                    // from the first row of the noticeinfo table.
                                    DataTable dt = json.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.DataPacket_body_noticeinfo));
                                    MarketStatusInfo moc = new MarketStatusInfo();
                                    if (dt != null && dt.Rows.Count > 0)
                                    {
                                        int.TryParse(dt.Rows[0][MyKeys.MarketStatus_status].ToString(), out moc.m_iStatus);
                                        moc.m_szTradeDate = dt.Rows[0][MyKeys.MarketStatus_tradedate].ToString();
                                        hsMsg.Content = moc;
                                    }
                                    // The notice is cached and broadcast only when the parsed
                                    // status differs from GlobalInfo.g_iMarketStatus. If the table
                                    // is empty, the status compared is whatever MarketStatusInfo
                                    // starts with.
                                    if (GlobalInfo.g_iMarketStatus != moc.m_iStatus)
                                    {
                                        //保存到缓存
                                        MyCache.Instance().SaveToCache(hsMsg);

                                        //实例化并传递消息
                                        hsMsg.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)emMessageType.Notice_MarketStatus, (int)enLocalServices.LocalClient);
                                        m_oMessageClient.Broadcast(hsMsg.oMessageDocument);
                                    }
                                    break;
                                //入金出金通知
                                case (int)enWebSiteMethod.Notice_MoneyInout:
                                    MyJson jsonMoneyInout = new MyJson(hsMsg.Content as string);
                                    // Money in/out notices use the same first-row parsing and
                                    // logged-in-trader filter as trade notices.
                                    DataTable dtMoneyInout = jsonMoneyInout.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.DataPacket_body_noticeinfo));
                                    MoneyInoutInfo oMoneyInoutInfo = new MoneyInoutInfo();
                                    if (dtMoneyInout != null && dtMoneyInout.Rows.Count > 0)
                                    {
                                        long.TryParse(dtMoneyInout.Rows[0][MyKeys.MoneyInout_System_did].ToString(), out oMoneyInoutInfo.m_lDid);
                                        int.TryParse(dtMoneyInout.Rows[0][MyKeys.MoneyInout_System_type].ToString(), out oMoneyInoutInfo.m_iType);
                                        // The amount is parsed as a decimal. A value that fails to
                                        // parse leaves the amount at its default.
                                        decimal.TryParse(dtMoneyInout.Rows[0][MyKeys.MoneyInout_System_amount].ToString(), out oMoneyInoutInfo.m_dbAmount);
                                        oMoneyInoutInfo.m_szDealTime = dtMoneyInout.Rows[0][MyKeys.MoneyInout_System_deal_time].ToString();
                                        hsMsg.Content = oMoneyInoutInfo;
                                    }

                                    if (oMoneyInoutInfo.m_lDid == GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid)
                                    {
                                        //保存到缓存
                                        MyCache.Instance().SaveToCache(hsMsg);
                                        //实例化并传递消息
                                        hsMsg.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)emMessageType.Notice_MoneyInout, (int)enLocalServices.LocalClient);
                                        // The notice is re-signed as Notice_MoneyInout and
                                        // broadcast only after it has been cached.
                                        m_oMessageClient.Broadcast(hsMsg.oMessageDocument);
                                    }
                                    break;
                                case ((int)enWebSiteServices.QuotePV):
                                    MyJson jsonQuotePV = new MyJson(hsMsg.Content as string);
                                    // The whole body is deserialized as a single QuotePV. A copy
                                    // is stored in g_oQuotePVList and another copy is broadcast as
                                    // UI_QuotePV.
                                    QuotePV oQuotePV = jsonQuotePV.GetObject<QuotePV>(MyKeys.DataPacket_body);

                                    HSMessageStruct hsBroadcast2 = new HSMessageStruct();
                                    hsBroadcast2.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)emMessageType.UI_QuotePV, (int)enLocalServices.LocalClient);
                                    hsBroadcast2.Sender = ServiceIdentity;
                                    GlobalInfo.g_oQuotePVList.AddLock(oQuotePV.Copy());
                                    hsBroadcast2.Content = oQuotePV.Copy();
                                    m_oMessageClient.Broadcast(hsBroadcast2.oMessageDocument);
                                    break;
                                //客户数据有改变(包括账户余额,用户锁定，强平金额改变)
                                case (int)enWebSiteServices.Notice_TradeBoard:
                                    // The notices in these cases are taken off the queue and
                                    // discarded without any action.
                                    break;
                                //多客户端登录
                                case (int)enWebSiteServices.Notice_MultiLogin:
                                    break;
                                //交易方设置修改通知
                                case (int)enWebSiteServices.Notice_TradeSetting:
                                    break;
                                // Unrecognised ids are also discarded. They were already removed
                                // from the queue above.
                                default:
                                    break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception while handling one message is logged, and the loop moves on to
                    // the next entry.
                    Program.g_HSLog.Write(ex);
                }
                // The 1 ms pause runs after every pass, whether the queue was empty or not. It
                // keeps the idle loop from spinning while adding about one millisecond per
                // message.
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// 心跳包发送线程
        /// </summary>
        void ReqHeartMethd(Object state)
        {
            // The heartbeat loop ends when Dispose runs or when the server refuses a heartbeat.
            while (m_bReqHeartFlag)
            {
                bool bFlag = false;
                try
                {
                    // The field is read again on every pass, so the loop follows a socket replaced
                    // by CreatWebSocket. While the field is null, the access throws, the exception
                    // is logged, and the loop retries after 1 s.
                    if (m_oWebSocket.State == WebSocketState.Open)
                    {
                        //产生心跳包
                        HSMessageStruct hsReqMsg = new HSMessageStruct();
                        // The heartbeat has only a sign, built from the Heart service id. It has
                        // no content.
                        hsReqMsg.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)enWebSiteServices.Heart, (int)emLocalTimer.MsgRequest, GlobalInfo.g_iMsgQuantity);
                        // The message structure is converted to JSON text for the socket.
                        string szMsg = MyJsonConvert.Instance().TransUiToJson(hsReqMsg);

                        //Web连接会话请求
                        m_oWebSocket.Send(szMsg);
                        // bFlag is set only after Send returns without throwing, and it decides
                        // how long the loop sleeps.
                        bFlag = true;
                    }
                }
                catch (Exception ex)
                {
                    Program.g_HSLog.Write(ex);
                }

                //线程休眠
                if (bFlag)
                {
                    // After a successful send, the next heartbeat follows 60 s later.
                    Thread.Sleep(60000);
                }
                else
                {
                    // When the socket is not Open, or the send failed, the loop tries again after
                    // 1 s. A reconnect that takes 3 s therefore costs about three retries.
                    Thread.Sleep(1000);
                }
            }
        }
        #endregion
    }
}
