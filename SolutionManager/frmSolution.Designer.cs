using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

namespace SolutionManager
{
	public partial class frmSolution : System.Windows.Forms.Form{

		/// <summary>
		/// Designer-built layout; suspend/resume pairs must stay matched or layout stays frozen.
		/// </summary>
		private void InitializeComponent(){
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSolution));
            this.dropDownMenu = new System.Windows.Forms.ContextMenu();
            this.menuDropNewNode = new System.Windows.Forms.MenuItem();
            this.menuDropNewAct = new System.Windows.Forms.MenuItem();
            this.menuDropNewObj = new System.Windows.Forms.MenuItem();
            this.menuDropNewFld = new System.Windows.Forms.MenuItem();
            this.stbMain = new System.Windows.Forms.StatusBar();
            this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanel3 = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanel4 = new System.Windows.Forms.StatusBarPanel();
            this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
            this.menuSolu = new System.Windows.Forms.MenuItem();
            this.menuSoluNew = new System.Windows.Forms.MenuItem();
            this.menuSoluLoad = new System.Windows.Forms.MenuItem();
            this.menuLoadXML = new System.Windows.Forms.MenuItem();
            this.menuSoluSave = new System.Windows.Forms.MenuItem();
            this.menuSoluSaveAs = new System.Windows.Forms.MenuItem();
            this.menuSaveAsXml = new System.Windows.Forms.MenuItem();
            this.menuSoluClose = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.menuSoluImport = new System.Windows.Forms.MenuItem();
            this.menuSoluExport = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuSoluExit = new System.Windows.Forms.MenuItem();
            this.mnuEdit = new System.Windows.Forms.MenuItem();
            this.mnuEditSrcTable = new System.Windows.Forms.MenuItem();
            this.mnuEditSynField = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.mnuEditUp = new System.Windows.Forms.MenuItem();
            this.mnuEditDown = new System.Windows.Forms.MenuItem();
            this.menuTool = new System.Windows.Forms.MenuItem();
            this.menuToolSql = new System.Windows.Forms.MenuItem();
            this.menuToolUp = new System.Windows.Forms.MenuItem();
            this.menuToolMapping = new System.Windows.Forms.MenuItem();
            this.menuView = new System.Windows.Forms.MenuItem();
            this.menuViewTool = new System.Windows.Forms.MenuItem();
            this.menuViewSta = new System.Windows.Forms.MenuItem();
            this.menuViewLog = new System.Windows.Forms.MenuItem();
            this.menuItem13 = new System.Windows.Forms.MenuItem();
            this.menuViewRef = new System.Windows.Forms.MenuItem();
            this.menuOpt = new System.Windows.Forms.MenuItem();
            this.menuOptRun = new System.Windows.Forms.MenuItem();
            this.menuOptMake = new System.Windows.Forms.MenuItem();
            this.menuHelp = new System.Windows.Forms.MenuItem();
            this.menuHelpCont = new System.Windows.Forms.MenuItem();
            this.menuItem17 = new System.Windows.Forms.MenuItem();
            this.menuHelpAbout = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.saveFileDlg = new System.Windows.Forms.SaveFileDialog();
            this.openFileDlg = new System.Windows.Forms.OpenFileDialog();
            this.treeMenu = new System.Windows.Forms.ContextMenu();
            this.popmNew = new System.Windows.Forms.MenuItem();
            this.menuNewNode = new System.Windows.Forms.MenuItem();
            this.menuNewAction = new System.Windows.Forms.MenuItem();
            this.menuNewObj = new System.Windows.Forms.MenuItem();
            this.popmEdit = new System.Windows.Forms.MenuItem();
            this.popmDel = new System.Windows.Forms.MenuItem();
            this.popmReName = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.popmUp = new System.Windows.Forms.MenuItem();
            this.popmDown = new System.Windows.Forms.MenuItem();
            this.popmPosition = new System.Windows.Forms.MenuItem();
            this.popmUsed = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.popmSql = new System.Windows.Forms.MenuItem();
            this.popmUpdate = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.popmProp = new System.Windows.Forms.MenuItem();
            this.varMenu = new System.Windows.Forms.ContextMenu();
            this.menuVarAdd = new System.Windows.Forms.MenuItem();
            this.menuVarEdit = new System.Windows.Forms.MenuItem();
            this.menuVarDel = new System.Windows.Forms.MenuItem();
            this.tbrMain = new System.Windows.Forms.ToolBar();
            this.tbrNew = new System.Windows.Forms.ToolBarButton();
            this.tbrOpen = new System.Windows.Forms.ToolBarButton();
            this.tbrSave = new System.Windows.Forms.ToolBarButton();
            this.tbrClose = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.tbrUp = new System.Windows.Forms.ToolBarButton();
            this.tbrDown = new System.Windows.Forms.ToolBarButton();
            this.tbrRun = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
            this.tbrExit = new System.Windows.Forms.ToolBarButton();
            this.imgToorBar = new System.Windows.Forms.ImageList(this.components);
            this.menuLogInfo = new System.Windows.Forms.ContextMenu();
            this.menuLogClear = new System.Windows.Forms.MenuItem();
            this.menuLogExport = new System.Windows.Forms.MenuItem();
            this.lstLogInfo = new System.Windows.Forms.ListView();
            this.imgLog = new System.Windows.Forms.ImageList(this.components);
            this.splLogInfo = new System.Windows.Forms.Splitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabSolution = new System.Windows.Forms.TabControl();
            this.pagGeneral = new System.Windows.Forms.TabPage();
            this.grpUP = new System.Windows.Forms.GroupBox();
            this.radSql = new System.Windows.Forms.RadioButton();
            this.radUp = new System.Windows.Forms.RadioButton();
            this.grpDB = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboDBPref = new System.Windows.Forms.ComboBox();
            this.picDest = new System.Windows.Forms.PictureBox();
            this.picStand = new System.Windows.Forms.PictureBox();
            this.picSrc = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cboTarget = new System.Windows.Forms.CheckBox();
            this.cboStand = new System.Windows.Forms.CheckBox();
            this.cboSource = new System.Windows.Forms.CheckBox();
            this.btnDescript = new System.Windows.Forms.Button();
            this.txtTargetDb = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.btnStanded = new System.Windows.Forms.Button();
            this.txtStandardDb = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.btnSource = new System.Windows.Forms.Button();
            this.txtSourceDB = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.grpGeneral = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtVer = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSolution = new System.Windows.Forms.TextBox();
            this.txtCreator = new System.Windows.Forms.TextBox();
            this.txtCreateDate = new System.Windows.Forms.TextBox();
            this.pagVar = new System.Windows.Forms.TabPage();
            this.lstVar = new System.Windows.Forms.ListView();
            this.pagSolution = new System.Windows.Forms.TabPage();
            this.grpLine = new System.Windows.Forms.GroupBox();
            this.lalName = new System.Windows.Forms.Label();
            this.picRight = new System.Windows.Forms.PictureBox();
            this.picLeft = new System.Windows.Forms.PictureBox();
            this.splSourceDB = new System.Windows.Forms.Splitter();
            this.splTarget = new System.Windows.Forms.Splitter();
            this.grpSourceDB = new System.Windows.Forms.GroupBox();
            this.treeSourceDB = new System.Windows.Forms.TreeView();
            this.imgTree = new System.Windows.Forms.ImageList(this.components);
            this.grpObject = new System.Windows.Forms.GroupBox();
            this.treeObjectTab = new System.Windows.Forms.TreeView();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();

            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel4)).BeginInit();
            this.panel1.SuspendLayout();
            this.tabSolution.SuspendLayout();
            this.pagGeneral.SuspendLayout();
            this.grpUP.SuspendLayout();
            this.grpDB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSrc)).BeginInit();
            this.grpGeneral.SuspendLayout();
            this.pagVar.SuspendLayout();
            this.pagSolution.SuspendLayout();
            this.grpLine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLeft)).BeginInit();
            this.grpSourceDB.SuspendLayout();
            this.grpObject.SuspendLayout();
            this.SuspendLayout();
            // 
            // dropDownMenu
            // 
            this.dropDownMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuDropNewNode,
            this.menuDropNewAct,
            this.menuDropNewObj,
            this.menuDropNewFld});
            // 
            // menuDropNewNode
            // 
            this.menuDropNewNode.Index = 0;
            this.menuDropNewNode.Text = "节点";
            this.menuDropNewNode.Click += new System.EventHandler(this.menuDropNewNode_Click);
            // 
            // menuDropNewAct
            // 
            this.menuDropNewAct.Index = 1;
            this.menuDropNewAct.Text = "动作";
            this.menuDropNewAct.Click += new System.EventHandler(this.menuDropNewAct_Click);
            // 
            // menuDropNewObj
            // 
            this.menuDropNewObj.Index = 2;
            this.menuDropNewObj.Text = "对象";
            this.menuDropNewObj.Click += new System.EventHandler(this.menuDropNewObj_Click);
            // 
            // menuDropNewFld
            // 
            this.menuDropNewFld.Index = 3;
            this.menuDropNewFld.Text = "字段";
            // 
            // stbMain
            // 
            this.stbMain.Location = new System.Drawing.Point(0, 403);
            this.stbMain.Name = "stbMain";
            this.stbMain.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarPanel1,
            this.statusBarPanel2,
            this.statusBarPanel3,
            this.statusBarPanel4});
            this.stbMain.ShowPanels = true;
            this.stbMain.Size = new System.Drawing.Size(760, 22);
            this.stbMain.TabIndex = 1;
            // 
            // statusBarPanel1
            // 
            this.statusBarPanel1.Name = "statusBarPanel1";
            this.statusBarPanel1.Width = 300;
            // 
            // statusBarPanel2
            // 
            this.statusBarPanel2.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.statusBarPanel2.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.statusBarPanel2.Name = "statusBarPanel2";
            this.statusBarPanel2.Width = 181;
            // 
            // statusBarPanel3
            // 
            this.statusBarPanel3.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.statusBarPanel3.Name = "statusBarPanel3";
            this.statusBarPanel3.Width = 181;
            // 
            // statusBarPanel4
            // 
            this.statusBarPanel4.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.statusBarPanel4.Name = "statusBarPanel4";
            this.statusBarPanel4.Width = 80;
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuSolu,
            this.mnuEdit,
            this.menuTool,
            this.menuView,
            this.menuOpt,
            this.menuHelp,
            this.menuItem4});
            // 
            // menuSolu
            // 
            this.menuSolu.Index = 0;
            this.menuSolu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuSoluNew,
            this.menuSoluLoad,
            this.menuLoadXML,
            this.menuSoluSave,
            this.menuSoluSaveAs,
            this.menuSaveAsXml,
            this.menuSoluClose,
            this.menuItem8,
            this.menuSoluImport,
            this.menuSoluExport,
            this.menuItem3,
            this.menuSoluExit});
            this.menuSolu.Text = "文件(&F)";
            // 
            // menuSoluNew
            // 
            this.menuSoluNew.Index = 0;
            this.menuSoluNew.Text = "新建(&N)";
            this.menuSoluNew.Click += new System.EventHandler(this.menuSoluNew_Click);
            // 
            // menuSoluLoad
            // 
            this.menuSoluLoad.Index = 1;
            this.menuSoluLoad.Text = "打开(&L)";
            this.menuSoluLoad.Click += new System.EventHandler(this.menuSoluLoad_Click);
            // 
            // menuLoadXML
            // 
            this.menuLoadXML.Index = 2;
            this.menuLoadXML.Text = "打开XML(&L)";
            this.menuLoadXML.Click += new System.EventHandler(this.menuLoadXML_Click);
            // 
            // menuSoluSave
            // 
            this.menuSoluSave.Index = 3;
            this.menuSoluSave.Text = "保存(S)";
            this.menuSoluSave.Click += new System.EventHandler(this.menuSoluSave_Click);
            // 
            // menuSoluSaveAs
            // 
            this.menuSoluSaveAs.Index = 4;
            this.menuSoluSaveAs.Text = "另存为(&A)...";
            this.menuSoluSaveAs.Click += new System.EventHandler(this.menuSoluSaveAs_Click);
            // 
            // menuSaveAsXml
            // 
            this.menuSaveAsXml.Index = 5;
            this.menuSaveAsXml.Text = "另存为XML(&M)...";
            this.menuSaveAsXml.Click += new System.EventHandler(this.menuItem5_Click);
            // 
            // menuSoluClose
            // 
            this.menuSoluClose.Index = 6;
            this.menuSoluClose.Text = "关闭(&C)";
            this.menuSoluClose.Click += new System.EventHandler(this.menuSoluClose_Click);
            // 
            // menuItem8
            // 
            this.menuItem8.Index = 7;
            this.menuItem8.Text = "-";
            // 
            // menuSoluImport
            // 
            this.menuSoluImport.Index = 8;
            this.menuSoluImport.Text = "导入(&I)";
            this.menuSoluImport.Click += new System.EventHandler(this.menuSoluImport_Click);
            // 
            // menuSoluExport
            // 
            this.menuSoluExport.Enabled = false;
            this.menuSoluExport.Index = 9;
            this.menuSoluExport.Text = "导出(&E)";
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 10;
            this.menuItem3.Text = "-";
            // 
            // menuSoluExit
            // 
            this.menuSoluExit.Index = 11;
            this.menuSoluExit.Text = "退出(&X)";
            this.menuSoluExit.Click += new System.EventHandler(this.menuSoluExit_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.Index = 1;
            this.mnuEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuEditSrcTable,
            this.mnuEditSynField,
            this.menuItem5,
            this.mnuEditUp,
            this.mnuEditDown});
            this.mnuEdit.Text = "编辑(&E)";
            // 
            // mnuEditSrcTable
            // 
            this.mnuEditSrcTable.Index = 0;
            this.mnuEditSrcTable.Text = "获取源表(&G)";
            this.mnuEditSrcTable.Visible = false;
            // 
            // mnuEditSynField
            // 
            this.mnuEditSynField.Index = 1;
            this.mnuEditSynField.Text = "字段比较(&S)";
            this.mnuEditSynField.Visible = false;
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 2;
            this.menuItem5.Text = "-";
            this.menuItem5.Visible = false;
            // 
            // mnuEditUp
            // 
            this.mnuEditUp.Index = 3;
            this.mnuEditUp.Text = "上移(&U)";
            this.mnuEditUp.Click += new System.EventHandler(this.mnuEditUp_Click);
            // 
            // mnuEditDown
            // 
            this.mnuEditDown.Index = 4;
            this.mnuEditDown.Text = "下移(&D)";
            this.mnuEditDown.Click += new System.EventHandler(this.mnuEditDown_Click);
            // 
            // menuTool
            // 
            this.menuTool.Index = 2;
            this.menuTool.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuToolSql,
            this.menuToolUp,
            this.menuToolMapping});
            this.menuTool.Text = "工具(&T)";
            // 
            // menuToolSql
            // 
            this.menuToolSql.Index = 0;
            this.menuToolSql.Text = "迁移(&E)";
            this.menuToolSql.Click += new System.EventHandler(this.menuToolSql_Click);
            // 
            // menuToolUp
            // 
            this.menuToolUp.Index = 1;
            this.menuToolUp.Text = "直接迁移(&U)";
            this.menuToolUp.Visible = false;
            this.menuToolUp.Click += new System.EventHandler(this.menuToolUp_Click);
            // 
            // menuToolMapping
            // 
            this.menuToolMapping.Index = 2;
            this.menuToolMapping.Text = "比较(&M)";
            this.menuToolMapping.Visible = false;
            this.menuToolMapping.Click += new System.EventHandler(this.menuToolMapping_Click);
            // 
            // menuView
            // 
            this.menuView.Index = 3;
            this.menuView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuViewTool,
            this.menuViewSta,
            this.menuViewLog,
            this.menuItem13,
            this.menuViewRef});
            this.menuView.Text = "视图(&V)";
            // 
            // menuViewTool
            // 
            this.menuViewTool.Checked = true;
            this.menuViewTool.Index = 0;
            this.menuViewTool.Text = "工具栏(T)";
            this.menuViewTool.Click += new System.EventHandler(this.menuViewTool_Click);
            // 
            // menuViewSta
            // 
            this.menuViewSta.Checked = true;
            this.menuViewSta.Index = 1;
            this.menuViewSta.Text = "状态栏(&B)";
            this.menuViewSta.Click += new System.EventHandler(this.menuViewSta_Click);
            // 
            // menuViewLog
            // 
            this.menuViewLog.Index = 2;
            this.menuViewLog.Text = "日志(&L)";
            this.menuViewLog.Click += new System.EventHandler(this.menuViewLog_Click);
            // 
            // menuItem13
            // 
            this.menuItem13.Index = 3;
            this.menuItem13.Text = "-";
            // 
            // menuViewRef
            // 
            this.menuViewRef.Index = 4;
            this.menuViewRef.Shortcut = System.Windows.Forms.Shortcut.F5;
            this.menuViewRef.Text = "刷新(&R)";
            this.menuViewRef.Click += new System.EventHandler(this.menuViewRef_Click);
            // 
            // menuOpt
            // 
            this.menuOpt.Index = 4;
            this.menuOpt.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuOptRun,
            this.menuOptMake});
            this.menuOpt.Text = "选项(&O)";
            // 
            // menuOptRun
            // 
            this.menuOptRun.Enabled = false;
            this.menuOptRun.Index = 0;
            this.menuOptRun.Text = "运行模式";
            this.menuOptRun.Visible = false;
            this.menuOptRun.Click += new System.EventHandler(this.menuOptRun_Click);
            // 
            // menuOptMake
            // 
            this.menuOptMake.Checked = true;
            this.menuOptMake.Enabled = false;
            this.menuOptMake.Index = 1;
            this.menuOptMake.Text = "制作模式";
            this.menuOptMake.Click += new System.EventHandler(this.menuOptMake_Click);
            // 
            // menuHelp
            // 
            this.menuHelp.Index = 5;
            this.menuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuHelpCont,
            this.menuItem17,
            this.menuHelpAbout});
            this.menuHelp.Text = "帮助(&H)";
            // 
            // menuHelpCont
            // 
            this.menuHelpCont.Index = 0;
            this.menuHelpCont.Text = "主题(I)";
            this.menuHelpCont.Visible = false;
            // 
            // menuItem17
            // 
            this.menuItem17.Index = 1;
            this.menuItem17.Text = "-";
            this.menuItem17.Visible = false;
            // 
            // menuHelpAbout
            // 
            this.menuHelpAbout.Index = 2;
            this.menuHelpAbout.Text = "关于(&A)";
            this.menuHelpAbout.Click += new System.EventHandler(this.menuHelpAbout_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 6;
            this.menuItem4.Text = "";
            // 
            // saveFileDlg
            // 
            this.saveFileDlg.FileName = "doc1";
            // 
            // treeMenu
            // 
            this.treeMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.popmNew,
            this.popmEdit,
            this.popmDel,
            this.popmReName,
            this.menuItem10,
            this.popmUp,
            this.popmDown,
            this.popmPosition,
            this.popmUsed,
            this.menuItem1,
            this.popmSql,
            this.popmUpdate,
            this.menuItem2,
            this.popmProp});
            this.treeMenu.Popup += new System.EventHandler(this.treeMenu_Popup);
            // 
            // popmNew
            // 
            this.popmNew.Index = 0;
            this.popmNew.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuNewNode,
            this.menuNewAction,
            this.menuNewObj});
            this.popmNew.Text = "新增";
            this.popmNew.Click += new System.EventHandler(this.popmNew_Click);
            // 
            // menuNewNode
            // 
            this.menuNewNode.Index = 0;
            this.menuNewNode.Text = "任务节点";
            this.menuNewNode.Click += new System.EventHandler(this.menuNewNode_Click);
            // 
            // menuNewAction
            // 
            this.menuNewAction.Index = 1;
            this.menuNewAction.Text = "动作";
            this.menuNewAction.Click += new System.EventHandler(this.menuNewAction_Click);
            // 
            // menuNewObj
            // 
            this.menuNewObj.Index = 2;
            this.menuNewObj.Text = "表对象";
            this.menuNewObj.Click += new System.EventHandler(this.menuNewObj_Click);
            // 
            // popmEdit
            // 
            this.popmEdit.Index = 1;
            this.popmEdit.Text = "修改";
            this.popmEdit.Click += new System.EventHandler(this.popmEdit_Click);
            // 
            // popmDel
            // 
            this.popmDel.Index = 2;
            this.popmDel.Text = "删除";
            this.popmDel.Click += new System.EventHandler(this.popmDel_Click);
            // 
            // popmReName
            // 
            this.popmReName.Index = 3;
            this.popmReName.Text = "重命名";
            this.popmReName.Click += new System.EventHandler(this.popmReName_Click);
            // 
            // menuItem10
            // 
            this.menuItem10.Index = 4;
            this.menuItem10.Text = "-";
            // 
            // popmUp
            // 
            this.popmUp.Index = 5;
            this.popmUp.Text = "上移";
            this.popmUp.Click += new System.EventHandler(this.popmUp_Click);
            // 
            // popmDown
            // 
            this.popmDown.Index = 6;
            this.popmDown.Text = "下移";
            this.popmDown.Click += new System.EventHandler(this.popmDown_Click);
            // 
            // popmPosition
            // 
            this.popmPosition.Index = 7;
            this.popmPosition.Text = "位置";
            this.popmPosition.Click += new System.EventHandler(this.popmPosition_Click);
            // 
            // popmUsed
            // 
            this.popmUsed.Checked = true;
            this.popmUsed.Index = 8;
            this.popmUsed.Text = "使用";
            this.popmUsed.Click += new System.EventHandler(this.popmUsed_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 9;
            this.menuItem1.Text = "-";
            this.menuItem1.Visible = false;
            // 
            // popmSql
            // 
            this.popmSql.Enabled = false;
            this.popmSql.Index = 10;
            this.popmSql.Text = "迁移";
            this.popmSql.Visible = false;
            this.popmSql.Click += new System.EventHandler(this.popmSql_Click);
            // 
            // popmUpdate
            // 
            this.popmUpdate.Enabled = false;
            this.popmUpdate.Index = 11;
            this.popmUpdate.Text = "迁移";
            this.popmUpdate.Visible = false;
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 12;
            this.menuItem2.Text = "-";
            // 
            // popmProp
            // 
            this.popmProp.Index = 13;
            this.popmProp.Text = "属性";
            this.popmProp.Click += new System.EventHandler(this.popmProp_Click);
            // 
            // varMenu
            // 
            this.varMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuVarAdd,
            this.menuVarEdit,
            this.menuVarDel});
            // 
            // menuVarAdd
            // 
            this.menuVarAdd.Index = 0;
            this.menuVarAdd.Text = "新增";
            this.menuVarAdd.Click += new System.EventHandler(this.menuVarAdd_Click);
            // 
            // menuVarEdit
            // 
            this.menuVarEdit.Index = 1;
            this.menuVarEdit.Text = "修改";
            this.menuVarEdit.Click += new System.EventHandler(this.menuVarEdit_Click);
            // 
            // menuVarDel
            // 
            this.menuVarDel.Index = 2;
            this.menuVarDel.Text = "删除";
            this.menuVarDel.Click += new System.EventHandler(this.menuVarDel_Click);
            // 
            // tbrMain
            // 
            this.tbrMain.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.tbrMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbrMain.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tbrNew,
            this.tbrOpen,
            this.tbrSave,
            this.tbrClose,
            this.toolBarButton1,
            this.tbrUp,
            this.tbrDown,
            this.tbrRun,
            this.toolBarButton7,
            this.tbrExit});
            this.tbrMain.DropDownArrows = true;
            this.tbrMain.ImageList = this.imgToorBar;
            this.tbrMain.Location = new System.Drawing.Point(0, 0);
            this.tbrMain.Name = "tbrMain";
            this.tbrMain.ShowToolTips = true;
            this.tbrMain.Size = new System.Drawing.Size(760, 29);
            this.tbrMain.TabIndex = 8;
            this.tbrMain.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            this.tbrMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tbrMain_ButtonClick);
            // 
            // tbrNew
            // 
            this.tbrNew.DropDownMenu = this.dropDownMenu;
            this.tbrNew.ImageIndex = 0;
            this.tbrNew.Name = "tbrNew";
            this.tbrNew.Text = "新建";
            this.tbrNew.ToolTipText = "新建一个方案";
            // 
            // tbrOpen
            // 
            this.tbrOpen.ImageIndex = 1;
            this.tbrOpen.Name = "tbrOpen";
            this.tbrOpen.Text = "打开";
            this.tbrOpen.ToolTipText = "打开一个方案";
            // 
            // tbrSave
            // 
            this.tbrSave.ImageIndex = 2;
            this.tbrSave.Name = "tbrSave";
            this.tbrSave.Text = "保存";
            this.tbrSave.ToolTipText = "保存方案";
            // 
            // tbrClose
            // 
            this.tbrClose.ImageIndex = 3;
            this.tbrClose.Name = "tbrClose";
            this.tbrClose.Text = "关闭";
            this.tbrClose.ToolTipText = "关闭一个方案";
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.Name = "toolBarButton1";
            this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbrUp
            // 
            this.tbrUp.ImageIndex = 9;
            this.tbrUp.Name = "tbrUp";
            this.tbrUp.Text = "上移";
            // 
            // tbrDown
            // 
            this.tbrDown.ImageIndex = 8;
            this.tbrDown.Name = "tbrDown";
            this.tbrDown.Text = "下移";
            // 
            // tbrRun
            // 
            this.tbrRun.ImageIndex = 4;
            this.tbrRun.Name = "tbrRun";
            this.tbrRun.Text = "迁移";
            // 
            // toolBarButton7
            // 
            this.toolBarButton7.Name = "toolBarButton7";
            this.toolBarButton7.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbrExit
            // 
            this.tbrExit.ImageIndex = 5;
            this.tbrExit.Name = "tbrExit";
            this.tbrExit.Text = "退出";
            this.tbrExit.ToolTipText = "退出系统";
            // 
            // imgToorBar
            // 
            this.imgToorBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgToorBar.ImageStream")));
            this.imgToorBar.TransparentColor = System.Drawing.Color.Transparent;
            this.imgToorBar.Images.SetKeyName(0, "");
            this.imgToorBar.Images.SetKeyName(1, "");
            this.imgToorBar.Images.SetKeyName(2, "");
            this.imgToorBar.Images.SetKeyName(3, "");
            this.imgToorBar.Images.SetKeyName(4, "");
            this.imgToorBar.Images.SetKeyName(5, "");
            this.imgToorBar.Images.SetKeyName(6, "");
            this.imgToorBar.Images.SetKeyName(7, "");
            this.imgToorBar.Images.SetKeyName(8, "Rotation of START027.jpg");
            this.imgToorBar.Images.SetKeyName(9, "START027.jpg");
            this.imgToorBar.Images.SetKeyName(10, "START073.jpg");
            // 
            // menuLogInfo
            // 
            this.menuLogInfo.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuLogClear,
            this.menuLogExport});
            // 
            // menuLogClear
            // 
            this.menuLogClear.Index = 0;
            this.menuLogClear.Text = "日志清除";
            this.menuLogClear.Click += new System.EventHandler(this.menuLogClear_Click);
            // 
            // menuLogExport
            // 
            this.menuLogExport.Index = 1;
            this.menuLogExport.Text = "日志导出";
            this.menuLogExport.Click += new System.EventHandler(this.menuLogExport_Click);
            // 
            // lstLogInfo
            // 
            this.lstLogInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lstLogInfo.FullRowSelect = true;
            this.lstLogInfo.GridLines = true;
            this.lstLogInfo.Location = new System.Drawing.Point(0, 359);
            this.lstLogInfo.Name = "lstLogInfo";
            this.lstLogInfo.Size = new System.Drawing.Size(760, 44);
            this.lstLogInfo.StateImageList = this.imgLog;
            this.lstLogInfo.TabIndex = 6;
            this.lstLogInfo.UseCompatibleStateImageBehavior = false;
            this.lstLogInfo.View = System.Windows.Forms.View.Details;
            this.lstLogInfo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstLogInfo_MouseUp);
            // 
            // imgLog
            // 
            this.imgLog.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLog.ImageStream")));
            this.imgLog.TransparentColor = System.Drawing.Color.Transparent;
            this.imgLog.Images.SetKeyName(0, "");
            this.imgLog.Images.SetKeyName(1, "");
            this.imgLog.Images.SetKeyName(2, "");
            this.imgLog.Images.SetKeyName(3, "");
            // 
            // splLogInfo
            // 
            this.splLogInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splLogInfo.Location = new System.Drawing.Point(0, 354);
            this.splLogInfo.Name = "splLogInfo";
            this.splLogInfo.Size = new System.Drawing.Size(760, 5);
            this.splLogInfo.TabIndex = 10;
            this.splLogInfo.TabStop = false;
            this.splLogInfo.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tabSolution);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 29);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(760, 325);
            this.panel1.TabIndex = 12;
            // 
            // tabSolution
            // 
            this.tabSolution.Controls.Add(this.pagGeneral);
            this.tabSolution.Controls.Add(this.pagVar);
            this.tabSolution.Controls.Add(this.pagSolution);
            this.tabSolution.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSolution.Location = new System.Drawing.Point(0, 0);
            this.tabSolution.Name = "tabSolution";
            this.tabSolution.SelectedIndex = 0;
            this.tabSolution.Size = new System.Drawing.Size(760, 325);
            this.tabSolution.TabIndex = 3;
            this.tabSolution.SelectedIndexChanged += new System.EventHandler(this.tabSolution_SelectedIndexChanged);
            // 
            // pagGeneral
            // 
            this.pagGeneral.Controls.Add(this.grpUP);
            this.pagGeneral.Controls.Add(this.grpDB);
            this.pagGeneral.Controls.Add(this.grpGeneral);
            this.pagGeneral.Location = new System.Drawing.Point(4, 21);
            this.pagGeneral.Name = "pagGeneral";
            this.pagGeneral.Size = new System.Drawing.Size(752, 300);
            this.pagGeneral.TabIndex = 0;
            this.pagGeneral.Text = "常规";
            // 
            // grpUP
            // 
            this.grpUP.Controls.Add(this.radSql);
            this.grpUP.Controls.Add(this.radUp);
            this.grpUP.Location = new System.Drawing.Point(558, 3);
            this.grpUP.Name = "grpUP";
            this.grpUP.Size = new System.Drawing.Size(102, 132);
            this.grpUP.TabIndex = 8;
            this.grpUP.TabStop = false;
            this.grpUP.Text = "迁移方式";
            this.grpUP.Visible = false;
            // 
            // radSql
            // 
            this.radSql.Checked = true;
            this.radSql.Location = new System.Drawing.Point(24, 69);
            this.radSql.Name = "radSql";
            this.radSql.Size = new System.Drawing.Size(104, 24);
            this.radSql.TabIndex = 1;
            this.radSql.TabStop = true;
            this.radSql.Text = "生成SQL";
            // 
            // radUp
            // 
            this.radUp.Location = new System.Drawing.Point(24, 30);
            this.radUp.Name = "radUp";
            this.radUp.Size = new System.Drawing.Size(104, 24);
            this.radUp.TabIndex = 0;
            this.radUp.Text = "直接迁移";
            // 
            // grpDB
            // 
            this.grpDB.Controls.Add(this.picDest);
            this.grpDB.Controls.Add(this.picStand);
            this.grpDB.Controls.Add(this.picSrc);
            this.grpDB.Controls.Add(this.label4);
            this.grpDB.Controls.Add(this.cboTarget);
            this.grpDB.Controls.Add(this.cboStand);
            this.grpDB.Controls.Add(this.cboSource);
            this.grpDB.Controls.Add(this.btnDescript);
            this.grpDB.Controls.Add(this.txtTargetDb);
            this.grpDB.Controls.Add(this.label9);
            this.grpDB.Controls.Add(this.btnStanded);
            this.grpDB.Controls.Add(this.txtStandardDb);
            this.grpDB.Controls.Add(this.label8);
            this.grpDB.Controls.Add(this.btnSource);
            this.grpDB.Controls.Add(this.txtSourceDB);
            this.grpDB.Controls.Add(this.label7);
            this.grpDB.Location = new System.Drawing.Point(9, 157);
            this.grpDB.Name = "grpDB";
            this.grpDB.Size = new System.Drawing.Size(405, 137);
            this.grpDB.TabIndex = 7;
            this.grpDB.TabStop = false;
            this.grpDB.Text = "数据库信息";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new System.Drawing.Point(19, 123);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(113, 12);
            this.label6.TabIndex = 8;
            this.label6.Text = "迁移后数据库前缀：";
            // 
            // comboDBPref
            // 
            this.comboDBPref.FormattingEnabled = true;
            this.comboDBPref.Items.AddRange(new object[] {
            "KISTOAIS",
            "T3TOAIS",
            "U8TOAIS"});
            this.comboDBPref.Location = new System.Drawing.Point(138, 120);
            this.comboDBPref.Name = "comboDBPref";
            this.comboDBPref.Size = new System.Drawing.Size(257, 20);
            this.comboDBPref.TabIndex = 10;
            this.comboDBPref.SelectedIndexChanged += new System.EventHandler(this.comboDBPref_SelectedIndexChanged);
            // 
            // picDest
            // 
            this.picDest.Location = new System.Drawing.Point(6, 73);
            this.picDest.Name = "picDest";
            this.picDest.Size = new System.Drawing.Size(16, 16);
            this.picDest.TabIndex = 28;
            this.picDest.TabStop = false;
            this.picDest.DoubleClick += new System.EventHandler(this.picDest_DoubleClick);
            // 
            // picStand
            // 
            this.picStand.Location = new System.Drawing.Point(8, 112);
            this.picStand.Name = "picStand";
            this.picStand.Size = new System.Drawing.Size(16, 16);
            this.picStand.TabIndex = 27;
            this.picStand.TabStop = false;
            this.picStand.Visible = false;
            this.picStand.DoubleClick += new System.EventHandler(this.picStand_DoubleClick);
            // 
            // picSrc
            // 
            this.picSrc.Location = new System.Drawing.Point(6, 32);
            this.picSrc.Name = "picSrc";
            this.picSrc.Size = new System.Drawing.Size(16, 16);
            this.picSrc.TabIndex = 26;
            this.picSrc.TabStop = false;
            this.picSrc.DoubleClick += new System.EventHandler(this.picSrc_DoubleClick);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(25, 31);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 25;
            this.label4.Text = "源数据库：";
            // 
            // cboTarget
            // 
            this.cboTarget.Enabled = false;
            this.cboTarget.Location = new System.Drawing.Point(456, 88);
            this.cboTarget.Name = "cboTarget";
            this.cboTarget.Size = new System.Drawing.Size(160, 24);
            this.cboTarget.TabIndex = 24;
            this.cboTarget.Text = "目标数据库连接已选择";
            this.cboTarget.Visible = false;
            // 
            // cboStand
            // 
            this.cboStand.Enabled = false;
            this.cboStand.Location = new System.Drawing.Point(456, 52);
            this.cboStand.Name = "cboStand";
            this.cboStand.Size = new System.Drawing.Size(160, 24);
            this.cboStand.TabIndex = 23;
            this.cboStand.Text = "标准数据库连接已选择";
            this.cboStand.Visible = false;
            // 
            // cboSource
            // 
            this.cboSource.Enabled = false;
            this.cboSource.Location = new System.Drawing.Point(456, 16);
            this.cboSource.Name = "cboSource";
            this.cboSource.Size = new System.Drawing.Size(152, 24);
            this.cboSource.TabIndex = 22;
            this.cboSource.Text = "源数据库连接已选择";
            this.cboSource.Visible = false;
            // 
            // btnDescript
            // 
            this.btnDescript.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDescript.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnDescript.Location = new System.Drawing.Point(369, 72);
            this.btnDescript.Name = "btnDescript";
            this.btnDescript.Size = new System.Drawing.Size(24, 21);
            this.btnDescript.TabIndex = 21;
            this.btnDescript.Text = "...";
            this.btnDescript.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnDescript.Click += new System.EventHandler(this.btnDescript_Click);
            // 
            // txtTargetDb
            // 
            this.txtTargetDb.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTargetDb.Location = new System.Drawing.Point(110, 72);
            this.txtTargetDb.Name = "txtTargetDb";
            this.txtTargetDb.Size = new System.Drawing.Size(256, 21);
            this.txtTargetDb.TabIndex = 20;
            this.txtTargetDb.TextChanged += new System.EventHandler(this.txtTargetDb_TextChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.Location = new System.Drawing.Point(27, 116);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(77, 12);
            this.label9.TabIndex = 19;
            this.label9.Text = "标准库文件：";
            // 
            // btnStanded
            // 
            this.btnStanded.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStanded.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnStanded.Location = new System.Drawing.Point(371, 107);
            this.btnStanded.Name = "btnStanded";
            this.btnStanded.Size = new System.Drawing.Size(24, 21);
            this.btnStanded.TabIndex = 18;
            this.btnStanded.Text = "...";
            this.btnStanded.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnStanded.Click += new System.EventHandler(this.btnStanded_Click);
            // 
            // txtStandardDb
            // 
            this.txtStandardDb.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStandardDb.Location = new System.Drawing.Point(110, 107);
            this.txtStandardDb.Name = "txtStandardDb";
            this.txtStandardDb.Size = new System.Drawing.Size(256, 21);
            this.txtStandardDb.TabIndex = 17;
            this.txtStandardDb.TextChanged += new System.EventHandler(this.txtStandardDb_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.Location = new System.Drawing.Point(25, 76);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 12);
            this.label8.TabIndex = 16;
            this.label8.Text = "目标数据库：";
            // 
            // btnSource
            // 
            this.btnSource.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSource.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnSource.Location = new System.Drawing.Point(369, 23);
            this.btnSource.Name = "btnSource";
            this.btnSource.Size = new System.Drawing.Size(24, 21);
            this.btnSource.TabIndex = 15;
            this.btnSource.Text = "...";
            this.btnSource.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnSource.Click += new System.EventHandler(this.btnSource_Click);
            // 
            // txtSourceDB
            // 
            this.txtSourceDB.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSourceDB.Location = new System.Drawing.Point(110, 23);
            this.txtSourceDB.Name = "txtSourceDB";
            this.txtSourceDB.Size = new System.Drawing.Size(256, 21);
            this.txtSourceDB.TabIndex = 14;
            this.txtSourceDB.TextChanged += new System.EventHandler(this.txtSourceDB_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.Location = new System.Drawing.Point(32, 32);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(0, 12);
            this.label7.TabIndex = 13;
            // 
            // grpGeneral
            // 
            this.grpGeneral.Controls.Add(this.comboDBPref);
            this.grpGeneral.Controls.Add(this.label6);
            this.grpGeneral.Controls.Add(this.label5);
            this.grpGeneral.Controls.Add(this.txtVer);
            this.grpGeneral.Controls.Add(this.label1);
            this.grpGeneral.Controls.Add(this.label3);
            this.grpGeneral.Controls.Add(this.label2);
            this.grpGeneral.Controls.Add(this.txtSolution);
            this.grpGeneral.Controls.Add(this.txtCreator);
            this.grpGeneral.Controls.Add(this.txtCreateDate);
            this.grpGeneral.Location = new System.Drawing.Point(9, 3);
            this.grpGeneral.Name = "grpGeneral";
            this.grpGeneral.Size = new System.Drawing.Size(405, 148);
            this.grpGeneral.TabIndex = 6;
            this.grpGeneral.TabStop = false;
            this.grpGeneral.Text = "方案信息";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(19, 97);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 6;
            this.label5.Text = "方案版本：";
            // 
            // txtVer
            // 
            this.txtVer.Enabled = false;
            this.txtVer.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVer.Location = new System.Drawing.Point(138, 94);
            this.txtVer.Name = "txtVer";
            this.txtVer.Size = new System.Drawing.Size(257, 21);
            this.txtVer.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(19, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "方案名称：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(19, 47);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "方案创建人：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(19, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "方案创建时间：";
            // 
            // txtSolution
            // 
            this.txtSolution.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSolution.Location = new System.Drawing.Point(138, 16);
            this.txtSolution.Name = "txtSolution";
            this.txtSolution.Size = new System.Drawing.Size(257, 21);
            this.txtSolution.TabIndex = 1;
            this.txtSolution.TextChanged += new System.EventHandler(this.txtSolution_TextChanged);
            // 
            // txtCreator
            // 
            this.txtCreator.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCreator.Location = new System.Drawing.Point(138, 42);
            this.txtCreator.Name = "txtCreator";
            this.txtCreator.Size = new System.Drawing.Size(257, 21);
            this.txtCreator.TabIndex = 5;
            this.txtCreator.TextChanged += new System.EventHandler(this.txtCreator_TextChanged);
            // 
            // txtCreateDate
            // 
            this.txtCreateDate.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCreateDate.Location = new System.Drawing.Point(138, 68);
            this.txtCreateDate.Name = "txtCreateDate";
            this.txtCreateDate.Size = new System.Drawing.Size(257, 21);
            this.txtCreateDate.TabIndex = 3;
            this.txtCreateDate.TextChanged += new System.EventHandler(this.txtCreateDate_TextChanged);
            // 
            // pagVar
            // 
            this.pagVar.Controls.Add(this.lstVar);
            this.pagVar.Location = new System.Drawing.Point(4, 21);
            this.pagVar.Name = "pagVar";
            this.pagVar.Size = new System.Drawing.Size(752, 300);
            this.pagVar.TabIndex = 2;
            this.pagVar.Text = "变量";
            this.pagVar.Visible = false;
            // 
            // lstVar
            // 
            this.lstVar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstVar.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstVar.FullRowSelect = true;
            this.lstVar.GridLines = true;
            this.lstVar.Location = new System.Drawing.Point(0, 0);
            this.lstVar.Name = "lstVar";
            this.lstVar.Size = new System.Drawing.Size(752, 300);
            this.lstVar.TabIndex = 0;
            this.lstVar.UseCompatibleStateImageBehavior = false;
            this.lstVar.View = System.Windows.Forms.View.Details;
            this.lstVar.DoubleClick += new System.EventHandler(this.menuVarEdit_Click);
            this.lstVar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstVar_MouseUp);
            // 
            // pagSolution
            // 
            this.pagSolution.Controls.Add(this.grpLine);
            this.pagSolution.Controls.Add(this.splSourceDB);
            this.pagSolution.Controls.Add(this.splTarget);
            this.pagSolution.Controls.Add(this.grpSourceDB);
            this.pagSolution.Controls.Add(this.grpObject);
            this.pagSolution.Location = new System.Drawing.Point(4, 21);
            this.pagSolution.Name = "pagSolution";
            this.pagSolution.Size = new System.Drawing.Size(752, 300);
            this.pagSolution.TabIndex = 3;
            this.pagSolution.Text = "方案";
            this.pagSolution.Visible = false;
            // 
            // grpLine
            // 
            this.grpLine.Controls.Add(this.lalName);
            this.grpLine.Controls.Add(this.picRight);
            this.grpLine.Controls.Add(this.picLeft);
            this.grpLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpLine.Location = new System.Drawing.Point(195, 0);
            this.grpLine.Name = "grpLine";
            this.grpLine.Size = new System.Drawing.Size(338, 300);
            this.grpLine.TabIndex = 9;
            this.grpLine.TabStop = false;
            this.grpLine.Paint += new System.Windows.Forms.PaintEventHandler(this.grpLine_Paint);
            // 
            // lalName
            // 
            this.lalName.AutoSize = true;
            this.lalName.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lalName.Location = new System.Drawing.Point(120, 56);
            this.lalName.Name = "lalName";
            this.lalName.Size = new System.Drawing.Size(0, 12);
            this.lalName.TabIndex = 2;
            this.lalName.Visible = false;
            // 
            // picRight
            // 
            this.picRight.Image = ((System.Drawing.Image)(resources.GetObject("picRight.Image")));
            this.picRight.Location = new System.Drawing.Point(264, 112);
            this.picRight.Name = "picRight";
            this.picRight.Size = new System.Drawing.Size(16, 16);
            this.picRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picRight.TabIndex = 1;
            this.picRight.TabStop = false;
            this.picRight.Visible = false;
            this.picRight.DoubleClick += new System.EventHandler(this.picRight_DoubleClick);
            // 
            // picLeft
            // 
            this.picLeft.Image = ((System.Drawing.Image)(resources.GetObject("picLeft.Image")));
            this.picLeft.Location = new System.Drawing.Point(8, 144);
            this.picLeft.Name = "picLeft";
            this.picLeft.Size = new System.Drawing.Size(16, 16);
            this.picLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picLeft.TabIndex = 0;
            this.picLeft.TabStop = false;
            this.picLeft.Visible = false;
            // 
            // splSourceDB
            // 
            this.splSourceDB.Dock = System.Windows.Forms.DockStyle.Right;
            this.splSourceDB.Location = new System.Drawing.Point(533, 0);
            this.splSourceDB.Name = "splSourceDB";
            this.splSourceDB.Size = new System.Drawing.Size(3, 300);
            this.splSourceDB.TabIndex = 8;
            this.splSourceDB.TabStop = false;
            // 
            // splTarget
            // 
            this.splTarget.Location = new System.Drawing.Point(192, 0);
            this.splTarget.Name = "splTarget";
            this.splTarget.Size = new System.Drawing.Size(3, 300);
            this.splTarget.TabIndex = 7;
            this.splTarget.TabStop = false;
            // 
            // grpSourceDB
            // 
            this.grpSourceDB.Controls.Add(this.treeSourceDB);
            this.grpSourceDB.Dock = System.Windows.Forms.DockStyle.Right;
            this.grpSourceDB.Location = new System.Drawing.Point(536, 0);
            this.grpSourceDB.Name = "grpSourceDB";
            this.grpSourceDB.Size = new System.Drawing.Size(216, 300);
            this.grpSourceDB.TabIndex = 6;
            this.grpSourceDB.TabStop = false;
            this.grpSourceDB.Text = "源数据库";
            // 
            // treeSourceDB
            // 
            this.treeSourceDB.AllowDrop = true;
            this.treeSourceDB.CheckBoxes = true;
            this.treeSourceDB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeSourceDB.ImageIndex = 0;
            this.treeSourceDB.ImageList = this.imgTree;
            this.treeSourceDB.Location = new System.Drawing.Point(3, 17);
            this.treeSourceDB.Name = "treeSourceDB";
            this.treeSourceDB.SelectedImageIndex = 0;
            this.treeSourceDB.Size = new System.Drawing.Size(210, 280);
            this.treeSourceDB.TabIndex = 0;
            this.treeSourceDB.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeSourceDB_AfterCheck);
            this.treeSourceDB.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeSourceDB_AfterSelect);
            this.treeSourceDB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeSourceDB_MouseDown);
            this.treeSourceDB.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeSourceDB_DragEnter);
            this.treeSourceDB.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeSourceDB_KeyUp);
            this.treeSourceDB.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeSourceDB_KeyDown);
            this.treeSourceDB.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeSourceDB_ItemDrag);
            // 
            // imgTree
            // 
            this.imgTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgTree.ImageStream")));
            this.imgTree.TransparentColor = System.Drawing.Color.Transparent;
            this.imgTree.Images.SetKeyName(0, "");
            this.imgTree.Images.SetKeyName(1, "");
            this.imgTree.Images.SetKeyName(2, "");
            this.imgTree.Images.SetKeyName(3, "");
            this.imgTree.Images.SetKeyName(4, "");
            this.imgTree.Images.SetKeyName(5, "");
            this.imgTree.Images.SetKeyName(6, "tree_folder_leaf.gif");
            this.imgTree.Images.SetKeyName(7, "");
            this.imgTree.Images.SetKeyName(8, "");
            this.imgTree.Images.SetKeyName(9, "");
            this.imgTree.Images.SetKeyName(10, "");
            this.imgTree.Images.SetKeyName(11, "main_struction_folder_close_normal.ico");
            this.imgTree.Images.SetKeyName(12, "main_struction_folder_open_normal.ico");
            // 
            // grpObject
            // 
            this.grpObject.Controls.Add(this.treeObjectTab);
            this.grpObject.Dock = System.Windows.Forms.DockStyle.Left;
            this.grpObject.Location = new System.Drawing.Point(0, 0);
            this.grpObject.Name = "grpObject";
            this.grpObject.Size = new System.Drawing.Size(192, 300);
            this.grpObject.TabIndex = 5;
            this.grpObject.TabStop = false;
            this.grpObject.Text = "目的数据库";
            // 
            // treeObjectTab
            // 
            this.treeObjectTab.AllowDrop = true;
            this.treeObjectTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeObjectTab.ImageIndex = 0;
            this.treeObjectTab.ImageList = this.imgTree;
            this.treeObjectTab.LabelEdit = true;
            this.treeObjectTab.Location = new System.Drawing.Point(3, 17);
            this.treeObjectTab.Name = "treeObjectTab";
            this.treeObjectTab.SelectedImageIndex = 0;
            this.treeObjectTab.Size = new System.Drawing.Size(186, 280);
            this.treeObjectTab.TabIndex = 0;
            this.treeObjectTab.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeObjectTab_AfterCheck);
            this.treeObjectTab.DoubleClick += new System.EventHandler(this.treeObjectTab_DoubleClick);
            this.treeObjectTab.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeObjectTab_MouseUp);
            this.treeObjectTab.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeObjectTab_DragDrop);
            this.treeObjectTab.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeObjectTab_AfterSelect);
            this.treeObjectTab.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeObjectTab_MouseDown);
            this.treeObjectTab.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeObjectTab_DragEnter);
            this.treeObjectTab.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeObjectTab_KeyUp);
            this.treeObjectTab.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeObjectTab_KeyDown);
            this.treeObjectTab.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeObjectTab_AfterExpand);
            this.treeObjectTab.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeObjectTab_ItemDrag);
            this.treeObjectTab.DragOver += new System.Windows.Forms.DragEventHandler(this.treeObjectTab_DragOver);
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDlg";

            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(760, 425);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splLogInfo);
            this.Controls.Add(this.tbrMain);
            this.Controls.Add(this.lstLogInfo);
            this.Controls.Add(this.stbMain);
            this.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Menu = this.mainMenu;
            this.Name = "frmSolution";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = m_title;
            this.Load += new System.EventHandler(this.frmSolution_Load);
            this.SizeChanged += new System.EventHandler(this.frmSolution_SizeChanged);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmSolution_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel4)).EndInit();
            this.panel1.ResumeLayout(false);
            this.tabSolution.ResumeLayout(false);
            this.pagGeneral.ResumeLayout(false);
            this.grpUP.ResumeLayout(false);
            this.grpDB.ResumeLayout(false);
            this.grpDB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSrc)).EndInit();
            this.grpGeneral.ResumeLayout(false);
            this.grpGeneral.PerformLayout();
            this.pagVar.ResumeLayout(false);
            this.pagSolution.ResumeLayout(false);
            this.grpLine.ResumeLayout(false);
            this.grpLine.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLeft)).EndInit();
            this.grpSourceDB.ResumeLayout(false);
            this.grpObject.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
