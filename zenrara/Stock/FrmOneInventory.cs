/*
 * Runs a one-click stock count over networked RFID readers and shows the results in a detail list
 * and a summary list. On load, a background task opens every reader row whose Ltypes is 1,
 * registers GetUid as its tag callback, records the reader's handle and serial, and enables Start.
 * Start launches one polling thread per reader that cycles its antennas while BlgRead is true.
 * Tags arrive in GetUid, which drops EPCs already in Epcs_Cache and hands new ones to
 * DataProcessing. DataProcessing looks up the stock row on the UI thread and adds or counts rows.
 * time_c empties the cache after reads pause, Stop ends the threads, and closing the form shuts
 * every connection.
 */
using zenrara.DLL;
using zenrara.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace zenrara.Stock
{
    /// <summary>
    /// 盘点库存一键盘点功能
    /// </summary>
    public class FrmOneInventory : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// One helper per opened reader, in the order LoadRfidReader opened them. btn_Start_Click
        /// starts one polling thread for each, and FormClosing closes each connection.
        /// </summary>
        private List<DLLRFIDHelper> dLLRFIDHelpers = new List<DLLRFIDHelper>();
        /// <summary>
        /// Holds the address byte each OpenByTcp call leaves in its ref argument, one entry per
        /// opened reader, in the same order as dLLRFIDHelpers.
        /// </summary>
        private List<byte> fComAdrs = new List<byte>();
        /// <summary>
        /// RFID硬件回调方法
        /// </summary>
        private RFIDCallBack rfidCallBack;

        /// <summary>
        /// EPCs already handled in the current window. The reader callback threads, the Start and
        /// Stop handlers and time_c all share this list, and they guard it by locking on the list
        /// itself.
        /// </summary>
        List<MEPCCache> Epcs_Cache = new List<MEPCCache>();
        /// <summary>
        /// Pairs each opened reader's handle with its serial. LoadRfidReader fills it on a
        /// background thread, and GetUid scans it to accept and label a tag.
        /// </summary>
        private List<MReaderInfo> mReaderInfos = new List<MReaderInfo>();
        /// <summary>
        /// Builds the controls, creates the callback delegate and fills InAnt. Readers are not
        /// opened until the Load event.
        /// </summary>
        public FrmOneInventory()
        {
            InitializeComponent();
            // Keeping the callback delegate in a field ties its lifetime to the form, so it stays
            // referenced as long as the readers hold it.
            rfidCallBack = new RFIDCallBack(GetUid);
            // Antenna codes 0x80 to 0x8b, twelve in all. ReadTID indexes this list by antenna
            // count, so a reader whose ReadType is above 12 throws ArgumentOutOfRangeException.
            InAnt.Add(0x80);
            InAnt.Add(0x81);
            InAnt.Add(0x82);
            InAnt.Add(0x83);
            InAnt.Add(0x84);
            InAnt.Add(0x85);
            InAnt.Add(0x86);
            InAnt.Add(0x87);
            InAnt.Add(0x88);
            InAnt.Add(0x89);
            InAnt.Add(0x8a);
            InAnt.Add(0x8b);
        }
        /// <summary>
        /// 回调会发生
        /// </summary>
        /// <param name="p"></param>
        /// <param name="nEvt"></param>
        public void GetUid(IntPtr p, int nEvt)
        {
            // Runs on the reader library's thread. A tag whose handle matches no known reader is
            // ignored.
            RFIDTag tag = (RFIDTag)Marshal.PtrToStructure(p, typeof(RFIDTag));
            foreach (var item in this.mReaderInfos)
            {
                // Handles comes from the marshalled tag and is compared with the FrmHandle stored
                // when the reader was opened.
                if (item.Handle == tag.Handles)
                {
                    // Every read from a known reader stamps this time, repeats included. time_c
                    // empties the cache only after more than 2 seconds without any read, so a tag
                    // left in the field is not checked again.
                    DateTimeNew = DateTime.Now;
                    // The UID text is the key both for the cache lookup and for DataProcessing.
                    string lepc = tag.UID;
                    // Each EPC is handled once per cache lifetime, tagged with the serial of the
                    // reader that saw it first. Readers call back on their own threads, so the
                    // cache is used under its lock.
                    lock (this.Epcs_Cache)
                    {
                        var cached = this.Epcs_Cache.Find(x => x.EPC == lepc);
                        if (cached == null)
                        {
                            // The entry is added before processing is scheduled, so a repeat read
                            // from another reader, arriving while the task still runs, finds it
                            // and is dropped.
                            var mEPC = new MEPCCache
                            {
                                EPC = lepc,
                                Lxlh = item.Lxlh
                            };
                            this.Epcs_Cache.Add(mEPC);
                            // Processing is passed to the thread pool so the reader callback returns
                            // at once. DataProcessing marshals back to the UI thread itself.
                            Task.Run(() =>
                            {
                                // item is the foreach variable, which C# creates anew for each
                                // iteration, so each task passes the serial of the reader that
                                // matched.
                                DataProcessing(lepc, item.Lxlh);
                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 数据处理
        /// </summary>
        /// <param name="lepc"></param>
        /// <param name="Lxlh"></param>
        private void DataProcessing(string lepc, string Lxlh)
        {
            // Invoke blocks the pool thread until the UI thread has run the delegate, so list
            // updates happen one at a time.
            this.Invoke(new EventHandler(delegate
            {
                // The converted code, not the raw EPC, is what the detail list shows and what the
                // stock lookup uses.
                string cRFID = Common.RFIDConvert.RFIDIsMatch(lepc);
                // Each tag is listed and counted once per window, however often it is read.
                foreach (ListViewItem item in lv_PDdata.Items)
                {
                    // Returning here leaves the delegate before either list is touched, so the
                    // column resize at the end is skipped as well.
                    if (item.Text == cRFID)
                        return;
                }
                MStockView stockView = dLLNoticeUnmanned.GetStockView(cRFID);
                // The detail row holds the converted code, the three stock values and the serial
                // of the reader that first saw the tag. Inserting at index 0 keeps the newest read
                // on top.
                lv_PDdata.Items.Insert(0, new ListViewItem(new string[] { cRFID, stockView.Lval01, stockView.Lval02, stockView.Lval03, Lxlh }));
                // Summary: one row per item (its Lval01..03) with its count; tags not in stock
                // are listed above but not counted.
                if (stockView.LAuid != 0)
                {
                    // Rows are matched on their three value columns, with a null stock value
                    // compared as empty text. If several rows match, sum ends as the last one.
                    ListViewItem sum = null;
                    foreach (ListViewItem item in lv_HZdata.Items)
                    {
                        if (item.SubItems[1].Text == (stockView.Lval01 ?? "") && item.SubItems[2].Text == (stockView.Lval02 ?? "") && item.SubItems[3].Text == (stockView.Lval03 ?? ""))
                            sum = item;
                    }
                    // A new summary row is numbered from the current count. For example, with
                    // three rows present it is numbered 4 and shown first. Otherwise the count in
                    // column 4 goes up by one.
                    if (sum == null)
                        lv_HZdata.Items.Insert(0, new ListViewItem(new string[] { (lv_HZdata.Items.Count + 1).ToString(), stockView.Lval01, stockView.Lval02, stockView.Lval03, "1" }));
                    else
                        sum.SubItems[4].Text = (Convert.ToInt32(sum.SubItems[4].Text) + 1).ToString();
                }
                // Columns are resized to their header text after every row that is added or
                // counted.
                lv_PDdata.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                lv_HZdata.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            }));
        }

        /// <summary>
        /// Starts reader loading in the background, then builds the columns of both data lists from
        /// the two column-name lists. Start stays disabled until the background task finishes.
        /// </summary>
        private void FrmOneInventory_Load(object sender, EventArgs e)
        {
            int WIDTH = this.Width / 2;
            SetLocation(WIDTH);

            // The task runs LoadRfidReader on the thread pool, so the form appears while the
            // connections open. All of that task's UI work goes through Invoke.
            System.Threading.Tasks.Task task = new Task(LoadRfidReader);
            task.Start();
            List<string> hzColumns = dLLNoticeUnmanned.GetHZCloums();
            List<string> pdColumns = dLLNoticeUnmanned.GetPDCloums();
            // The loop count comes from the summary columns, so the detail column list must have
            // at least as many entries or indexing throws.
            for (int i = 0; i < hzColumns.Count; i++)
            {
                lv_HZdata.Columns.Add(hzColumns[i]);
                lv_PDdata.Columns.Add(pdColumns[i]);
                // Each column starts at 100 px until the first read triggers AutoResizeColumns.
                lv_HZdata.Columns[i].Width = 100;
                lv_PDdata.Columns[i].Width = 100;
            }
        }
        /// <summary>
        /// Places the two data group boxes side by side below the reader box. Load and every size
        /// change call it with half the form width.
        /// </summary>
        private void SetLocation(int WIDTH)
        {
            // Each group box gets half the form width less 8, and the right box starts where the
            // left one ends. For example, width 1000 gives 500, then 492 each, with gb_c at x =
            // 492. Height: form height 600 minus gb_dxq 138 minus 118 gives 344.
            WIDTH = WIDTH - 8;
            this.gb_r.Width = WIDTH;
            Point pt = this.gb_r.Location;
            this.gb_c.Location = new Point(WIDTH, pt.Y);
            this.gb_c.Width = WIDTH;
            int height = this.Height - this.gb_dxq.Height - 118;
            this.gb_r.Height = height;
            this.gb_c.Height = height;
        }

        /// <summary>
        /// Runs on a background task started in Load. Only readers with Ltypes == 1 are opened, and
        /// btn_Start is enabled only after all of them are in dLLRFIDHelpers and mReaderInfos.
        /// </summary>
        private void LoadRfidReader()
        {
            
            // Reader rows come from DLLReaders.GetInfo. Ltypes == 1 selects which rows are opened,
            // and Ltype becomes ReadType, the number of antennas polled per pass.
            var dLLReaders = new DLLReaders();
            var mReaders = dLLReaders.GetInfo();
            for (int i = 0; i < mReaders.Count; i++)
            {
                if (mReaders[i].Ltypes == 1)
                {
                    var dLLRFIDHelper = new DLLRFIDHelper();
                    // 0xFF is the address passed in, and whatever value OpenByTcp leaves through
                    // the ref argument is stored.
                    byte fComAdr = 0xFF;
                    dLLRFIDHelper.ReadType = mReaders[i].Ltype;
                    // Lport is text converted with Convert.ToInt32. A non-numeric port throws
                    // FormatException here, which ends the task before btn_Start is enabled.
                    dLLRFIDHelper.OpenByTcp(Convert.ToInt32(mReaders[i].Lport), mReaders[i].Lip, ref fComAdr);
                    fComAdrs.Add(fComAdr);
                    // Every reader registers the same delegate, so all tag reports arrive in
                    // GetUid.
                    dLLRFIDHelper.Init_CallBack(rfidCallBack, true);
                    dLLRFIDHelpers.Add(dLLRFIDHelper);
                    var mReaderInfo = new MReaderInfo();
                    // The handle and serial are read only after the reader is opened and its
                    // callback registered.
                    mReaderInfo.Handle = dLLRFIDHelper.FrmHandle;
                    mReaderInfo.Lxlh = dLLRFIDHelper.GetSeriaNo();
                    this.mReaderInfos.Add(mReaderInfo);
                }
            }
            // The same Ltypes filter is applied again so the listed rows match the opened readers.
            this.Invoke(new Action(() =>
            {
                for (int i = 0; i < mReaders.Count; i++)
                {
                    if (mReaders[i].Ltypes == 1)
                    {
                        this.lv_ReadInfo.Items.Add(new ListViewItem(new string[] {
                        mReaders[i].Lip,
                        Common.AppConfig.GetEIpStatus("", mReaders[i].Ltypes),
                        mReaders[i].Lxlh,
                        mReaders[i].Lwz
                        }));

                    }
                }
                this.lv_ReadInfo.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                // Start becomes clickable only here, on the UI thread, after every selected reader
                // has been opened.
                btn_Start.Enabled = true;
            }));
        }

        /// <summary>
        /// btn_Start_Click and btn_Stop_Click share one body and branch on the sender's Name, so
        /// the Stop button always takes the else branch.
        /// </summary>
        private void btn_Start_Click(object sender, EventArgs e)
        {
            // Both Click handlers are wired only to ToolStripButtons, so the cast yields the
            // clicked button.
            var toolStripButton = sender as ToolStripButton;
            if (toolStripButton.Name == "btn_Start")
            {
                this.lbl_status.Text = "正在监控.....";
                BlgRead = true;
                // Start is disabled while reading, so a second click cannot add another set of
                // threads.
                btn_Start.Enabled = false;
                btn_Stop.Enabled = true;
                // Starts one polling thread per opened reader. BlgRead must be set before the
                // threads start or their loops exit at once.
                for (int i = 0; i < dLLRFIDHelpers.Count; i++)
                {
                    Thread thread = new Thread(ReadTID);
                    // Background threads do not keep the process alive after the form closes.
                    thread.IsBackground = true;
                    thread.Priority = ThreadPriority.Highest;
                    thread.Start(dLLRFIDHelpers[i]);
                    // Kept so that Stop can join or abort each thread.
                    RfidThreads.Add(thread);
                }
                // Cleared as reading starts, so a tag seen in an earlier session is checked again.
                lock (this.Epcs_Cache)
                {
                    this.Epcs_Cache.Clear();
                }
            }
            else
            {
                this.lbl_status.Text = "等待启动监控";
                // Clearing BlgRead lets each ReadTID loop end after its current pass.
                BlgRead = false;
                btn_Start.Enabled = true;
                btn_Stop.Enabled = false;
                // Join(100) waits up to 100 ms for each thread. With four readers, for example,
                // Stop can hold the UI thread for about 400 ms.
                for (int i = 0; i < RfidThreads.Count; i++)
                {
                    // A thread still polling after 100 ms is aborted, so it cannot go on beside
                    // the threads of a later start.
                    if (!RfidThreads[i].Join(100))
                    {
                        RfidThreads[i].Abort();
                    }
                }
                // Emptied so the next Start tracks only its own threads.
                RfidThreads.Clear();

            }


        }

        /// <summary>
        /// Wired to btn_Stop.Click in InitializeComponent.
        /// </summary>
        private void btn_Stop_Click(object sender, EventArgs e)
        {
            var toolStripButton = sender as ToolStripButton;
            if (toolStripButton.Name == "btn_Start")
            {
                this.lbl_status.Text = "正在监控.....";
                BlgRead = true;
                btn_Start.Enabled = false;
                btn_Stop.Enabled = true;
                for (int i = 0; i < dLLRFIDHelpers.Count; i++)
                {
                    Thread thread = new Thread(ReadTID);
                    thread.IsBackground = true;
                    thread.Priority = ThreadPriority.Highest;
                    thread.Start(dLLRFIDHelpers[i]);
                    RfidThreads.Add(thread);
                }
                lock (this.Epcs_Cache)
                {
                    this.Epcs_Cache.Clear();
                }
            }
            else
            {
                this.lbl_status.Text = "等待启动监控";
                BlgRead = false;
                btn_Start.Enabled = true;
                btn_Stop.Enabled = false;
                for (int i = 0; i < RfidThreads.Count; i++)
                {
                    // A thread still polling after 100 ms is aborted, so it cannot go on beside
                    // the threads of a later start.
                    if (!RfidThreads[i].Join(100))
                    {
                        RfidThreads[i].Abort();
                    }
                }
                RfidThreads.Clear();

            }
        }
        /// <summary>
        /// Time of the last read from a known reader. GetUid writes it on the reader threads, and
        /// time_c_Tick compares against it. It starts at DateTime.MinValue, so the first tick
        /// already sees more than 2 seconds passed.
        /// </summary>
        private DateTime DateTimeNew = new DateTime();
        /// <summary>
        /// True while reading runs. It is set on the UI thread and read by each ReadTID loop and by
        /// FormClosing.
        /// </summary>
        private bool BlgRead = false;
        /// <summary>
        /// Polling threads of the current session, one per opened reader.
        /// </summary>
        List<Thread> RfidThreads = new List<Thread>();
        /// <summary>
        /// Antenna codes filled in the constructor. ReadTID takes the first ReadType of them.
        /// </summary>
        private List<byte> InAnt = new List<byte>();
        /// <summary>
        /// Supplies the column names for both lists and the stock row for each tag.
        /// </summary>
        private DLLNoticeUnmanned dLLNoticeUnmanned = new DLLNoticeUnmanned();

        /// <summary>
        /// Polling loop for one reader, run on its own thread. obj is the DLLRFIDHelper passed to
        /// Thread.Start. Tags arrive through GetUid, and the return value of Inventory is only
        /// checked against 1.
        /// </summary>
        private void ReadTID(object obj)
        {
            DLLRFIDHelper dLLRFIDHelper = (DLLRFIDHelper)obj;
            try
            {
                //启动监控
                while (BlgRead)
                {
                    // Each pass inventories the first ReadType antennas in InAnt order. A result
                    // other than 1 is logged, and polling continues.
                    for (int k = 0; k < dLLRFIDHelper.ReadType; k++)
                    {
                        // With ReadType 4, for example, every pass polls antennas 0x80, 0x81, 0x82
                        // and 0x83 in turn.
                        int n = dLLRFIDHelper.Inventory(InAnt[k]);

                        if (n != 1)
                        {
                            AppCommon.SetLog("读写器错误代码：" + n, "无人监控界面");
                        }
                    }
                }
            }
            catch (Exception ex) when (!(ex is ThreadAbortException))
            {
                // The failing reader is closed and shown in the status; the other readers go on.
                AppCommon.SetLog(ex.Message, "一键盘点界面");
                // The filter above excludes the abort that Stop can raise, so stopping neither
                // logs nor closes a connection. Only other failures reach this close.
                dLLRFIDHelper.CloseByTcp();
                // BeginInvoke posts the status text without waiting, so this thread ends without
                // blocking on the UI thread.
                this.BeginInvoke(new Action(() => this.lbl_status.Text = "读写器：" + dLLRFIDHelper.ipAddr + "读取失败"));
            }

        }

        /// <summary>
        /// Runs on the UI thread every 2000 ms from the moment the form is built, whether or not
        /// reading is active.
        /// </summary>
        private void time_c_Tick(object sender, EventArgs e)
        {
            DateTime dte = DateTime.Now;
            // The timer fires every 2000 ms, so after reads stop the cache is emptied within about
            // 2 to 4 seconds.
            if ((dte - DateTimeNew).TotalSeconds > 2)
            {
                if (this.Epcs_Cache.Count > 0)
                {
                    lock (this.Epcs_Cache)
                    {
                        this.Epcs_Cache.Clear();
                    }
                }
            }
        }

        private void FrmOneInventory_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused while reading runs. Otherwise every reader connection is closed
            // on exit.
            if (BlgRead)
            {
                MessageBox.Show("请停止监控后再退出！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                e.Cancel = true;
            }
            else
            {
                for (int i = 0; i < dLLRFIDHelpers.Count; i++)
                {
                    dLLRFIDHelpers[i].CloseByTcp();
                }
            }
        }

        /// <summary>
        /// Reruns the split layout so that the two data boxes keep half the width each.
        /// </summary>
        private void FrmOneInventory_SizeChanged(object sender, EventArgs e)
        {

            int WIDTH = this.Width / 2;
            SetLocation(WIDTH);
        }

        /// <summary>
        /// Fills both lists with sample rows on two tasks. Each task does all its work inside
        /// Invoke on the UI thread.
        /// </summary>
        private void QXSH_Click(object sender, EventArgs e)
        {
            // Both tasks block on Invoke, so their UI work runs one after the other on the UI
            // thread, in whichever order they reach it.
            Task task = new Task(MN);
            task.Start();
            Task task1 = new Task(MN1);
            task1.Start();
        }

        private void MN()
        {
            this.Invoke(new EventHandler(delegate
            {
                // Clearing first makes each click replace the list, removing sample rows and any
                // rows from real reading alike.
                this.lv_PDdata.Items.Clear();
                for (int i = 0; i < 1000; i++)
                {

                    // The index is appended as text, e.g. i = 5 gives "T2019051100015". Inserting
                    // at 0 puts the last row on top.
                    this.lv_PDdata.Items.Insert(0, new ListViewItem(new string[] {"T201905110001"+i,
                        "测试编号","测试名称","测试规格","190232312" }));
                }
                this.lv_PDdata.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            }));
        }

        private void MN1()
        {
            this.Invoke(new EventHandler(delegate
            {
                this.lv_HZdata.Items.Clear();
                // Next(1, 1000) excludes its upper bound, so each sample count lies from 1 to 999.
                Random random = new Random();
                for (int i = 0; i < 100; i++)
                {

                    // The number is the current count plus one, and each row is inserted at the
                    // top, so 100 rows read 100 down to 1.
                    this.lv_HZdata.Items.Insert(0, new ListViewItem(new string[] {
                        (this.lv_HZdata.Items.Count+1).ToString(),
                        "测试编号","测试名称","测试规格",random.Next(1,1000).ToString() }));
                }
                this.lv_HZdata.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            }));
        }

        private IContainer components = null;

        /// <summary>
        /// Disposes the designer container, which holds time_c, and then the base form. Reader
        /// connections are closed in FormClosing, not here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the reader box on top, the summary list on the left in gb_r, the
        /// detail list on the right in gb_c, plus the toolbar and status bar. Start and Stop begin
        /// disabled, and time_c starts enabled at 2000 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOneInventory));
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.lv_ReadInfo = new System.Windows.Forms.ListView();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.gb_dxq = new System.Windows.Forms.GroupBox();
            this.lv_HZdata = new System.Windows.Forms.ListView();
            this.gb_r = new System.Windows.Forms.GroupBox();
            this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.lbl_status = new DevComponents.DotNetBar.LabelItem();
            this.btn_Stop = new System.Windows.Forms.ToolStripButton();
            this.btn_Start = new System.Windows.Forms.ToolStripButton();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.time_c = new System.Windows.Forms.Timer(this.components);
            this.lv_PDdata = new System.Windows.Forms.ListView();
            this.gb_c = new System.Windows.Forms.GroupBox();
            this.QXSH = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.gb_dxq.SuspendLayout();
            this.gb_r.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.toolStrip2.SuspendLayout();
            this.gb_c.SuspendLayout();
            this.SuspendLayout();
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "放置位置";
            this.columnHeader13.Width = 200;
            // 
            // columnHeader19
            // 
            this.columnHeader19.Text = "设备类型";
            this.columnHeader19.Width = 80;
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "IP地址";
            // 
            // lv_ReadInfo
            // 
            this.lv_ReadInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader14,
            this.columnHeader19,
            this.columnHeader10,
            this.columnHeader13});
            this.lv_ReadInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lv_ReadInfo.Font = new System.Drawing.Font("宋体", 11F);
            this.lv_ReadInfo.FullRowSelect = true;
            this.lv_ReadInfo.GridLines = true;
            this.lv_ReadInfo.Location = new System.Drawing.Point(3, 17);
            this.lv_ReadInfo.Name = "lv_ReadInfo";
            this.lv_ReadInfo.Size = new System.Drawing.Size(1066, 118);
            this.lv_ReadInfo.TabIndex = 112;
            this.lv_ReadInfo.UseCompatibleStateImageBehavior = false;
            this.lv_ReadInfo.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "读写器序列号";
            this.columnHeader10.Width = 180;
            // 
            // gb_dxq
            // 
            this.gb_dxq.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_dxq.Controls.Add(this.lv_ReadInfo);
            this.gb_dxq.Location = new System.Drawing.Point(1, 52);
            this.gb_dxq.Name = "gb_dxq";
            this.gb_dxq.Size = new System.Drawing.Size(1072, 138);
            this.gb_dxq.TabIndex = 125;
            this.gb_dxq.TabStop = false;
            this.gb_dxq.Text = "门口读写器信息";
            // 
            // lv_HZdata
            // 
            this.lv_HZdata.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lv_HZdata.Font = new System.Drawing.Font("宋体", 12F);
            this.lv_HZdata.FullRowSelect = true;
            this.lv_HZdata.GridLines = true;
            this.lv_HZdata.Location = new System.Drawing.Point(6, 20);
            this.lv_HZdata.Name = "lv_HZdata";
            this.lv_HZdata.Size = new System.Drawing.Size(518, 227);
            this.lv_HZdata.TabIndex = 112;
            this.lv_HZdata.UseCompatibleStateImageBehavior = false;
            this.lv_HZdata.View = System.Windows.Forms.View.Details;
            // 
            // gb_r
            // 
            this.gb_r.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_r.Controls.Add(this.lv_HZdata);
            this.gb_r.Location = new System.Drawing.Point(1, 196);
            this.gb_r.Name = "gb_r";
            this.gb_r.Size = new System.Drawing.Size(530, 253);
            this.gb_r.TabIndex = 123;
            this.gb_r.TabStop = false;
            this.gb_r.Text = "盘点库存汇总";
            // 
            // labelItem1
            // 
            this.labelItem1.Name = "labelItem1";
            this.labelItem1.Text = "状态：";
            // 
            // bar1
            // 
            this.bar1.AntiAlias = true;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bar1.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.bar1.IsMaximized = false;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem1,
            this.lbl_status});
            this.bar1.Location = new System.Drawing.Point(0, 455);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(1073, 20);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar1.TabIndex = 122;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // lbl_status
            // 
            this.lbl_status.ForeColor = System.Drawing.Color.Blue;
            this.lbl_status.Name = "lbl_status";
            this.lbl_status.SingleLineColor = System.Drawing.Color.White;
            this.lbl_status.Text = "等待启动监控";
            // 
            // btn_Stop
            // 
            this.btn_Stop.Enabled = false;
            this.btn_Stop.Image = ((System.Drawing.Image)(resources.GetObject("btn_Stop.Image")));
            this.btn_Stop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Stop.Name = "btn_Stop";
            this.btn_Stop.Size = new System.Drawing.Size(60, 46);
            this.btn_Stop.Text = "停止盘点";
            this.btn_Stop.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.btn_Stop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_Stop.Click += new System.EventHandler(this.btn_Stop_Click);
            // 
            // btn_Start
            // 
            this.btn_Start.Enabled = false;
            this.btn_Start.Image = ((System.Drawing.Image)(resources.GetObject("btn_Start.Image")));
            this.btn_Start.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Start.Name = "btn_Start";
            this.btn_Start.Size = new System.Drawing.Size(60, 46);
            this.btn_Start.Text = "开始盘点";
            this.btn_Start.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.btn_Start.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_Start.ToolTipText = "开始盘点";
            this.btn_Start.Click += new System.EventHandler(this.btn_Start_Click);
            // 
            // toolStrip2
            // 
            this.toolStrip2.BackColor = System.Drawing.Color.Transparent;
            this.toolStrip2.ImageScalingSize = new System.Drawing.Size(25, 25);
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.QXSH,
            this.toolStripSeparator1,
            this.btn_Start,
            this.btn_Stop});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip2.Size = new System.Drawing.Size(1073, 49);
            this.toolStrip2.TabIndex = 121;
            this.toolStrip2.Text = "toolStrip1";
            // 
            // time_c
            // 
            this.time_c.Enabled = true;
            this.time_c.Interval = 2000;
            this.time_c.Tick += new System.EventHandler(this.time_c_Tick);
            // 
            // lv_PDdata
            // 
            this.lv_PDdata.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lv_PDdata.Font = new System.Drawing.Font("宋体", 12F);
            this.lv_PDdata.FullRowSelect = true;
            this.lv_PDdata.GridLines = true;
            this.lv_PDdata.Location = new System.Drawing.Point(6, 20);
            this.lv_PDdata.Name = "lv_PDdata";
            this.lv_PDdata.Size = new System.Drawing.Size(510, 227);
            this.lv_PDdata.TabIndex = 112;
            this.lv_PDdata.UseCompatibleStateImageBehavior = false;
            this.lv_PDdata.View = System.Windows.Forms.View.Details;
            // 
            // gb_c
            // 
            this.gb_c.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_c.Controls.Add(this.lv_PDdata);
            this.gb_c.Location = new System.Drawing.Point(537, 196);
            this.gb_c.Name = "gb_c";
            this.gb_c.Size = new System.Drawing.Size(522, 253);
            this.gb_c.TabIndex = 124;
            this.gb_c.TabStop = false;
            this.gb_c.Text = "盘点明细";
            // 
            // QXSH
            // 
            this.QXSH.Image = ((System.Drawing.Image)(resources.GetObject("QXSH.Image")));
            this.QXSH.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.QXSH.Name = "QXSH";
            this.QXSH.Size = new System.Drawing.Size(60, 46);
            this.QXSH.Text = "模拟盘点";
            this.QXSH.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.QXSH.Click += new System.EventHandler(this.QXSH_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 49);
            // 
            // FrmOneInventory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1073, 475);
            this.Controls.Add(this.gb_dxq);
            this.Controls.Add(this.gb_r);
            this.Controls.Add(this.bar1);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.gb_c);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmOneInventory";
            this.Text = "现有库存一键盘点";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmOneInventory_FormClosing);
            this.Load += new System.EventHandler(this.FrmOneInventory_Load);
            this.SizeChanged += new System.EventHandler(this.FrmOneInventory_SizeChanged);
            this.gb_dxq.ResumeLayout(false);
            this.gb_r.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.gb_c.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// lv_ReadInfo shows these headers in the order 14, 19, 10, 13, matching the four values
        /// LoadRfidReader adds to each row.
        /// </summary>
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.ColumnHeader columnHeader19;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.ListView lv_ReadInfo;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.GroupBox gb_dxq;
        private System.Windows.Forms.ListView lv_HZdata;
        private System.Windows.Forms.GroupBox gb_r;
        private DevComponents.DotNetBar.LabelItem labelItem1;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.LabelItem lbl_status;
        private System.Windows.Forms.ToolStripButton btn_Stop;
        private System.Windows.Forms.ToolStripButton btn_Start;
        private System.Windows.Forms.ToolStrip toolStrip2;
        /// <summary>
        /// Timer that empties Epcs_Cache once reads have paused.
        /// </summary>
        private System.Windows.Forms.Timer time_c;
        private System.Windows.Forms.ListView lv_PDdata;
        private System.Windows.Forms.GroupBox gb_c;
        private System.Windows.Forms.ToolStripButton QXSH;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    }
}
