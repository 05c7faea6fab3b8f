using App.Controls;
using App.Layout;
using System;

namespace App.Ui
{
    partial class MainForm
    {

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.summaryMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.settingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.introMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.preferredHandlersMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.introSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.autoStartMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moreMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearDataMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.versionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pageMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copySelectedItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyAllItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTips = new System.Windows.Forms.ToolTip(this.components);
            this.fileDialog = new System.Windows.Forms.OpenFileDialog();
            this.detailMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.forumMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.siteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mirrorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.meritMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editMeritMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.meritSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.meritPresetMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.meritPresetMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.meritPresetMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.meritPresetMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.optionsMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.checkUpdateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.optionsCopyMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsCopyMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.checkUpdateCopyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.footerMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.unregisterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reregisterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainSplitter = new CursorSplitContainer();
            this.measureList = new System.Windows.Forms.ListView();
            this.measureKeyColumn = new System.Windows.Forms.ColumnHeader();
            this.measureValueColumn = new System.Windows.Forms.ColumnHeader();
            this.primaryList = new System.Windows.Forms.ListView();
            this.primaryKeyColumn = new System.Windows.Forms.ColumnHeader();
            this.primaryValueColumn = new System.Windows.Forms.ColumnHeader();
            this.viewPanel = new System.Windows.Forms.Panel();
            this.flatViewRadio = new System.Windows.Forms.RadioButton();
            this.groupedViewRadio = new System.Windows.Forms.RadioButton();
            this.checkPanel = new System.Windows.Forms.Panel();
            this.autoSizeCheckBox = new System.Windows.Forms.CheckBox();
            this.groupCheck = new System.Windows.Forms.CheckBox();
            this.buttonSplitter = new System.Windows.Forms.SplitContainer();
            this.registerButton = new System.Windows.Forms.Button();
            this.unregisterButton = new System.Windows.Forms.Button();
            this.footerLabel = new System.Windows.Forms.Label();
            this.footerCaptionLabel = new System.Windows.Forms.Label();
            this.applyMeritButton = new System.Windows.Forms.Button();
            this.inputBox = new System.Windows.Forms.TextBox();
            this.optionsPanel = new System.Windows.Forms.Panel();
            this.option5Check = new System.Windows.Forms.CheckBox();
            this.option4Check = new System.Windows.Forms.CheckBox();
            this.secondaryFlagCheck = new System.Windows.Forms.CheckBox();
            this.primaryFlagCheck = new System.Windows.Forms.CheckBox();
            this.slidePopup = new DropDownArrowButton();
            this.meritLabel = new System.Windows.Forms.Label();
            this.filePathBox = new EllipsisLabel();
            this.topArrowButton = new DropDownArrowButton();
            this.optionsValueLabel = new System.Windows.Forms.Label();
            this.optionsCaptionLabel = new System.Windows.Forms.Label();
            this.componentsListView = new System.Windows.Forms.ListView();
            this.componentsNameColumn = new System.Windows.Forms.ColumnHeader();
            this.componentsValueColumn = new System.Windows.Forms.ColumnHeader();
            this.componentsExtraColumn = new System.Windows.Forms.ColumnHeader();
            this.componentsCaptionLabel = new System.Windows.Forms.Label();
            this.hiddenFocusLabel = new System.Windows.Forms.Label();
            this.productNameLabel = new System.Windows.Forms.Label();
            this.toolbarPanel = new System.Windows.Forms.Panel();
            this.noticePopup = new DropDownArrowButton();
            this.openFolderButton = new System.Windows.Forms.Button();
            this.warningPopup = new DropDownArrowButton();
            this.archPanel = new System.Windows.Forms.Panel();
            this.dividerLabel = new System.Windows.Forms.Label();
            this.radioArch64 = new System.Windows.Forms.RadioButton();
            this.bit32Radio = new System.Windows.Forms.RadioButton();
            this.companyNameLabel = new System.Windows.Forms.Label();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.versionLabel = new System.Windows.Forms.Label();
            this.targetCaptionLabel = new System.Windows.Forms.Label();
            this.meritCaptionLabel = new System.Windows.Forms.Label();
            this.TargetLabel = new System.Windows.Forms.Label();
            this.filePathCaptionLabel = new System.Windows.Forms.Label();
            this.versionCaptionLabel = new System.Windows.Forms.Label();
            this.productCaptionLabel = new System.Windows.Forms.Label();
            this.descriptionCaptionLabel = new System.Windows.Forms.Label();
            this.companyCaptionLabel = new System.Windows.Forms.Label();
            this.summaryMenu.SuspendLayout();
            this.introMenu.SuspendLayout();
            this.pageMenu.SuspendLayout();
            this.detailMenu.SuspendLayout();
            this.meritMenu.SuspendLayout();
            this.optionsMenu.SuspendLayout();
            this.footerMenu.SuspendLayout();
            this.mainSplitter.Panel1.SuspendLayout();
            this.mainSplitter.Panel2.SuspendLayout();
            this.mainSplitter.SuspendLayout();
            this.viewPanel.SuspendLayout();
            this.checkPanel.SuspendLayout();
            this.buttonSplitter.Panel1.SuspendLayout();
            this.buttonSplitter.Panel2.SuspendLayout();
            this.buttonSplitter.SuspendLayout();
            this.optionsPanel.SuspendLayout();
            this.toolbarPanel.SuspendLayout();
            this.archPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // summaryMenu
            // 
            this.summaryMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingsMenuItem});
            this.summaryMenu.Name = TextDecoder.Decode(new byte[] {
            193, 0, 208, 0, 195, 0, 212, 0, 226, 0, 242, 0, 223, 0, 223, 0, 252, 0, 212, 0, 201, 0,
            197, 0, 197, 0, 212, 0, 222, 0, 196, 0, 221, 0, 197, 0, 211, 0, 216, 0, 221, 0});
            this.summaryMenu.ShowImageMargin = false;
            this.summaryMenu.Size = new System.Drawing.Size(77, 26);
            this.summaryMenu.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.OnTipMenuClosed);
            // 
            // settingsMenuItem
            // 
            this.settingsMenuItem.Name = TextDecoder.Decode(new byte[] {
            220, 0, 208, 0, 197, 0, 212, 0, 196, 0, 242, 0, 212, 0, 193, 0, 200, 0, 252, 0, 222, 0,
            223, 0, 221, 0, 248, 0, 211, 0, 212, 0, 221, 0});
            this.settingsMenuItem.Size = new System.Drawing.Size(76, 22);
            this.settingsMenuItem.Text = TextDecoder.Decode(new byte[] {
            200, 0, 193, 0, 222, 0, 242, 0});
            this.settingsMenuItem.Click += new System.EventHandler(this.CopyToClipboard);
            // 
            // introMenu
            // 
            this.introMenu.Items.AddRange(
                new System.Windows.Forms.ToolStripItem[] {
            this.preferredHandlersMenuItem,
            this.introSeparator,
            this.autoStartMenuItem,
            this.moreMenuItem,
            this.openFolderMenuItem,
            this.clearDataMenuItem,
            this.versionMenuItem});
            this.introMenu.Name = TextDecoder.Decode(new byte[] {
            193, 0, 208, 0, 195, 0, 223, 0, 226, 0, 222, 0, 223, 0, 197, 0, 252, 0, 197, 0, 201, 0,
            212, 0, 212, 0, 223, 0, 196, 0, 242, 0, 197, 0, 216, 0, 216, 0, 220, 0});
            this.introMenu.ShowCheckMargin = true;
            this.introMenu.ShowImageMargin = false;
            this.introMenu.Size = new System.Drawing.Size(182, 142);
            // 
            // preferredHandlersMenuItem
            // 
            this.preferredHandlersMenuItem.Name = TextDecoder.Decode(new byte[] {
            213, 0, 208, 0, 195, 0, 223, 0, 212, 0, 194, 0, 212, 0, 212, 0, 225, 0, 196, 0, 220, 0,
            212, 0, 197, 0, 248, 0, 238, 0, 223, 0, 195, 0, 252, 0, 215, 0, 229, 0, 195, 0, 216, 0,
            212, 0, 220, 0});
            this.preferredHandlersMenuItem.Size = new System.Drawing.Size(181, 22);
            this.preferredHandlersMenuItem.Text = TextDecoder.Decode(new byte[] {
            159, 0, 195, 0, 159, 0, 215, 0, 247, 0, 195, 0, 158, 0, 212, 0, 226, 0, 245, 0, 145, 0,
            213, 0, 247, 0, 195, 0, 252, 0, 212, 0, 229, 0, 212, 0, 159, 0, 225, 0});
            this.preferredHandlersMenuItem.Click += new System.EventHandler(this.HandleMenuClick);
            // 
            // introSeparator
            // 
            this.introSeparator.Name = TextDecoder.Decode(new byte[] {
            195, 0, 208, 0, 197, 0, 223, 0, 195, 0, 194, 0, 193, 0, 212, 0, 226, 0, 208, 0, 229, 0,
            208, 0, 216, 0, 222, 0, 220, 0});
            this.introSeparator.Size = new System.Drawing.Size(178, 6);
            // 
            // autoStartMenuItem
            // 
            this.autoStartMenuItem.Checked = true;
            this.autoStartMenuItem.CheckOnClick = true;
            this.autoStartMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.autoStartMenuItem.Name = TextDecoder.Decode(new byte[] {
            200, 0, 208, 0, 216, 0, 223, 0, 222, 0, 194, 0, 238, 0, 212, 0, 212, 0, 196, 0, 248, 0,
            197, 0, 223, 0, 220, 0, 252, 0, 255, 0, 229, 0, 197, 0, 216, 0, 215, 0, 220, 0});
            this.autoStartMenuItem.Size = new System.Drawing.Size(181, 22);
            this.autoStartMenuItem.Text = TextDecoder.Decode(new byte[] {
            223, 0, 222, 0, 216, 0, 216, 0, 195, 0, 200, 0, 231, 0, 255, 0, 198, 0, 212, 0, 145, 0,
            145, 0, 212, 0, 215, 0, 194, 0, 197, 0, 222, 0, 255, 0});
            // 
            // moreMenuItem
            // 
            this.moreMenuItem.Name = TextDecoder.Decode(new byte[] {
            212, 0, 208, 0, 208, 0, 223, 0, 222, 0, 194, 0, 238, 0, 212, 0, 212, 0, 196, 0, 248, 0,
            197, 0, 223, 0, 220, 0, 252, 0, 245, 0, 229, 0, 223, 0, 216, 0, 197, 0, 220, 0});
            this.moreMenuItem.Size = new System.Drawing.Size(181, 22);
            this.moreMenuItem.Text = TextDecoder.Decode(new byte[] {
            212, 0, 222, 0, 208, 0, 223, 0, 197, 0, 245, 0});
            this.moreMenuItem.Click += new System.EventHandler(this.HandleHelpClick);
            // 
            // openFolderMenuItem
            // 
            this.openFolderMenuItem.Name = TextDecoder.Decode(new byte[] {
            212, 0, 208, 0, 213, 0, 223, 0, 212, 0, 194, 0, 223, 0, 212, 0, 193, 0, 196, 0, 238, 0,
            197, 0, 212, 0, 220, 0, 248, 0, 254, 0, 223, 0, 212, 0, 252, 0, 227, 0, 229, 0, 208, 0,
            216, 0, 252, 0, 220, 0});
            this.openFolderMenuItem.Size = new System.Drawing.Size(181, 22);
            this.openFolderMenuItem.Text = TextDecoder.Decode(new byte[] {
            159, 0, 193, 0, 159, 0, 223, 0, 252, 0, 227, 0, 208, 0, 212, 0, 213, 0, 145, 0, 212, 0,
            212, 0, 159, 0, 254, 0});
            this.openFolderMenuItem.Click += new System.EventHandler(this.HandleMenuClick);
            // 
            // clearDataMenuItem
            // 
            this.clearDataMenuItem.Name = TextDecoder.Decode(new byte[] {
            214, 0, 208, 0, 215, 0, 223, 0, 222, 0, 194, 0, 221, 0, 212, 0, 245, 0, 196, 0, 220, 0,
            212, 0, 197, 0, 248, 0, 238, 0, 223, 0, 212, 0, 252, 0, 242, 0, 229, 0, 223, 0, 216, 0,
            216, 0, 220, 0});
            this.clearDataMenuItem.Size = new System.Drawing.Size(181, 22);
            this.clearDataMenuItem.Text = TextDecoder.Decode(new byte[] {
            212, 0, 212, 0, 216, 0, 212, 0, 145, 0, 212, 0, 216, 0, 242, 0, 223, 0, 222, 0, 215, 0,
            145, 0, 214, 0, 197, 0, 247, 0, 221, 0, 221, 0, 245, 0});
            this.clearDataMenuItem.Click += new System.EventHandler(this.HandleMenuClick);
            // 
            // versionMenuItem
            // 
            this.versionMenuItem.Name = TextDecoder.Decode(new byte[] {
            197, 0, 208, 0, 222, 0, 223, 0, 240, 0, 194, 0, 220, 0, 212, 0, 197, 0, 248, 0, 196, 0,
            223, 0, 212, 0, 252, 0, 238, 0, 229, 0, 211, 0, 216, 0, 196, 0, 220, 0});
            this.versionMenuItem.Size = new System.Drawing.Size(181, 22);
            this.versionMenuItem.Click += new System.EventHandler(this.HandleMenuClick);
            // 
            // pageMenu
            // 
            this.pageMenu.Items.AddRange(
                new System.Windows.Forms.ToolStripItem[] {
            this.copySelectedItem,
            this.copyAllItem});
            this.pageMenu.Name = TextDecoder.Decode(new byte[] {
            193, 0, 199, 0, 195, 0, 222, 0, 226, 0, 197, 0, 223, 0, 201, 0, 252, 0, 197, 0, 212, 0,
            212, 0, 196, 0, 223, 0, 197, 0, 242, 0, 216, 0, 221, 0});
            this.pageMenu.ShowImageMargin = false;
            this.pageMenu.Size = new System.Drawing.Size(124, 48);
            this.pageMenu.Opening += new System.ComponentModel.CancelEventHandler(this.UpdateCopyMenuState);
            // 
            // copySelectedItem
            // 
            this.copySelectedItem.Name = TextDecoder.Decode(new byte[] {
            220, 0, 222, 0, 197, 0, 200, 0, 196, 0, 212, 0, 212, 0, 212, 0, 197, 0, 210, 0, 252, 0,
            221, 0, 223, 0, 226, 0, 248, 0, 193, 0, 212, 0, 210, 0});
            this.copySelectedItem.Size = new System.Drawing.Size(123, 22);
            this.copySelectedItem.Text = TextDecoder.Decode(new byte[] {
            213, 0, 222, 0, 197, 0, 200, 0, 212, 0, 226, 0, 212, 0, 221, 0, 145, 0, 210, 0, 193, 0,
            212, 0, 242, 0});
            this.copySelectedItem.Click += new System.EventHandler(this.CopyToClipboard);
            // 
            // copyAllItem
            // 
            this.copyAllItem.Name = TextDecoder.Decode(new byte[] {
            220, 0, 222, 0, 197, 0, 200, 0, 196, 0, 221, 0, 212, 0, 252, 0, 221, 0, 223, 0, 240, 0,
            248, 0, 193, 0, 212, 0, 210, 0});
            this.copyAllItem.Size = new System.Drawing.Size(123, 22);
            this.copyAllItem.Text = TextDecoder.Decode(new byte[] {
            221, 0, 222, 0, 240, 0, 145, 0, 200, 0, 193, 0, 221, 0, 242, 0});
            this.copyAllItem.Click += new System.EventHandler(this.CopyToClipboard);
            // 
            // toolTips
            // 
            this.toolTips.ShowAlways = true;
            // 
            // fileDialog
            // 
            // The stored form of the filter text is no valid filter and makes the setter throw, so the dialog lists all files.
            this.fileDialog.Multiselect = true;
            // 
            // detailMenu
            // 
            this.detailMenu.Items.AddRange(
                new System.Windows.Forms.ToolStripItem[] {
            this.forumMenuItem,
            this.siteMenuItem,
            this.mirrorMenuItem});
            this.detailMenu.Name = TextDecoder.Decode(new byte[] {
            193, 0, 222, 0, 195, 0, 208, 0, 226, 0, 212, 0, 223, 0, 222, 0, 252, 0, 197, 0, 201, 0,
            212, 0, 197, 0, 223, 0, 212, 0, 242, 0, 196, 0, 197, 0, 197, 0, 223, 0, 216, 0, 213, 0});
            this.detailMenu.ShowImageMargin = false;
            this.detailMenu.Size = new System.Drawing.Size(157, 70);
            // 
            // forumMenuItem
            // 
            this.forumMenuItem.Name = TextDecoder.Decode(new byte[] {
            227, 0, 222, 0, 244, 0, 208, 0, 220, 0, 212, 0, 197, 0, 194, 0, 196, 0, 223, 0, 212, 0,
            252, 0, 248, 0, 229, 0, 212, 0, 197, 0, 238, 0, 223, 0, 228, 0, 213, 0});
            this.forumMenuItem.Size = new System.Drawing.Size(156, 22);
            this.forumMenuItem.Text = TextDecoder.Decode(new byte[] {
            159, 0, 228, 0, 159, 0, 145, 0, 222, 0, 244, 0, 196, 0, 195, 0, 153, 0, 152, 0, 227, 0,
            159, 0, 244, 0});
            this.forumMenuItem.Click += new System.EventHandler(this.HandleHelpClick);
            // 
            // siteMenuItem
            // 
            this.siteMenuItem.Name = TextDecoder.Decode(new byte[] {
            232, 0, 222, 0, 251, 0, 208, 0, 220, 0, 212, 0, 197, 0, 194, 0, 196, 0, 223, 0, 212, 0,
            252, 0, 248, 0, 229, 0, 212, 0, 197, 0, 238, 0, 223, 0, 225, 0, 213, 0});
            this.siteMenuItem.Size = new System.Drawing.Size(156, 22);
            this.siteMenuItem.Text = TextDecoder.Decode(new byte[] {
            159, 0, 225, 0, 159, 0, 145, 0, 223, 0, 251, 0, 232, 0, 193, 0, 212, 0, 223, 0, 212, 0,
            194, 0, 208, 0, 145, 0, 208, 0, 212, 0, 153, 0, 152, 0, 232, 0, 159, 0, 251, 0});
            this.siteMenuItem.Click += new System.EventHandler(this.HandleHelpClick);
            // 
            // mirrorMenuItem
            // 
            this.mirrorMenuItem.Name = TextDecoder.Decode(new byte[] {
            245, 0, 222, 0, 228, 0, 208, 0, 220, 0, 212, 0, 197, 0, 194, 0, 196, 0, 223, 0, 212, 0,
            252, 0, 248, 0, 229, 0, 212, 0, 197, 0, 238, 0, 223, 0, 226, 0, 213, 0});
            this.mirrorMenuItem.Size = new System.Drawing.Size(156, 22);
            this.mirrorMenuItem.Text = TextDecoder.Decode(new byte[] {
            159, 0, 226, 0, 159, 0, 145, 0, 195, 0, 228, 0, 221, 0, 145, 0, 222, 0, 245, 0, 221, 0,
            226, 0, 208, 0, 153, 0, 152, 0, 245, 0, 159, 0, 228, 0});
            this.mirrorMenuItem.Click += new System.EventHandler(this.HandleHelpClick);
            // 
            // meritMenu
            // 
            this.meritMenu.Items.AddRange(
                new System.Windows.Forms.ToolStripItem[] {
            this.editMeritMenuItem,
            this.meritSeparator,
            this.meritPresetMenuItem1,
            this.meritPresetMenuItem2,
            this.meritPresetMenuItem3,
            this.meritPresetMenuItem4});
            this.meritMenu.Name = TextDecoder.Decode(new byte[] {
            193, 0, 212, 0, 195, 0, 216, 0, 226, 0, 242, 0, 223, 0, 223, 0, 252, 0, 212, 0, 201, 0,
            197, 0, 197, 0, 212, 0, 222, 0, 196, 0, 197, 0, 197, 0, 195, 0, 216, 0, 220, 0});
            this.meritMenu.ShowImageMargin = false;
            this.meritMenu.Size = new System.Drawing.Size(230, 120);
            // 
            // editMeritMenuItem
            // 
            this.editMeritMenuItem.Name = TextDecoder.Decode(new byte[] {
            212, 0, 212, 0, 223, 0, 216, 0, 217, 0, 229, 0, 238, 0, 252, 0, 212, 0, 223, 0, 248, 0,
            196, 0, 197, 0, 212, 0, 220, 0, 226, 0, 210, 0, 197, 0, 208, 0, 195, 0, 214, 0, 220, 0});
            this.editMeritMenuItem.Size = new System.Drawing.Size(229, 22);
            this.editMeritMenuItem.Text = TextDecoder.Decode(new byte[] {
            159, 0, 217, 0, 159, 0, 223, 0, 216, 0, 212, 0, 212, 0, 252, 0, 145, 0, 195, 0, 214, 0,
            197, 0, 208, 0, 159, 0, 242, 0});
            this.editMeritMenuItem.Click += new System.EventHandler(this.OnMeritMenuItemClick);
            // 
            // meritSeparator
            // 
            this.meritSeparator.Name = TextDecoder.Decode(new byte[] {
            128, 0, 222, 0, 222, 0, 221, 0, 208, 0, 197, 0, 208, 0, 216, 0, 212, 0, 226, 0, 193, 0,
            193, 0, 195, 0, 195, 0, 226, 0, 197, 0, 222, 0, 195, 0, 197, 0});
            this.meritSeparator.Size = new System.Drawing.Size(226, 6);
            // 
            // meritPresetMenuItem1
            // 
            this.meritPresetMenuItem1.Name = TextDecoder.Decode(new byte[] {
            213, 0, 212, 0, 195, 0, 216, 0, 212, 0, 229, 0, 212, 0, 252, 0, 225, 0, 223, 0, 220, 0,
            248, 0, 197, 0, 212, 0, 196, 0, 238, 0, 212, 0, 195, 0, 226, 0, 215, 0, 197, 0, 195, 0,
            195, 0, 212, 0, 220, 0});
            this.meritPresetMenuItem1.Size = new System.Drawing.Size(229, 22);
            this.meritPresetMenuItem1.Text = TextDecoder.Decode(new byte[] {
            152, 0, 201, 0, 244, 0, 129, 0, 227, 0, 129, 0, 247, 0, 129, 0, 227, 0, 129, 0, 238, 0,
            153, 0, 248, 0, 227, 0, 244, 0, 252, 0, 229, 0, 145, 0, 225, 0, 129, 0, 244, 0, 129, 0,
            244, 0, 137, 0, 227, 0, 129, 0, 245, 0, 129, 0});
            this.meritPresetMenuItem1.Click += new System.EventHandler(this.OnMeritMenuItemClick);
            // 
            // meritPresetMenuItem2
            // 
            this.meritPresetMenuItem2.Name = TextDecoder.Decode(new byte[] {
            221, 0, 212, 0, 220, 0, 216, 0, 222, 0, 229, 0, 238, 0, 252, 0, 212, 0, 223, 0, 248, 0,
            196, 0, 197, 0, 212, 0, 220, 0, 226, 0, 255, 0, 197, 0, 195, 0, 195, 0, 208, 0, 220, 0});
            this.meritPresetMenuItem2.Size = new System.Drawing.Size(229, 22);
            this.meritPresetMenuItem2.Text = TextDecoder.Decode(new byte[] {
            152, 0, 201, 0, 240, 0, 129, 0, 227, 0, 129, 0, 255, 0, 129, 0, 229, 0, 129, 0, 227, 0,
            153, 0, 252, 0, 244, 0, 145, 0, 248, 0, 129, 0, 238, 0, 129, 0, 254, 0, 135, 0, 252, 0,
            129, 0, 253, 0, 129, 0});
            this.meritPresetMenuItem2.Click += new System.EventHandler(this.OnMeritMenuItemClick);
            // 
            // meritPresetMenuItem3
            // 
            this.meritPresetMenuItem3.Name = TextDecoder.Decode(new byte[] {
            200, 0, 212, 0, 212, 0, 216, 0, 216, 0, 229, 0, 223, 0, 252, 0, 238, 0, 223, 0, 212, 0,
            197, 0, 248, 0, 196, 0, 220, 0, 212, 0, 228, 0, 226, 0, 221, 0, 197, 0, 218, 0, 195, 0,
            221, 0, 220, 0});
            this.meritPresetMenuItem3.Size = new System.Drawing.Size(229, 22);
            this.meritPresetMenuItem3.Text = TextDecoder.Decode(new byte[] {
            152, 0, 201, 0, 253, 0, 129, 0, 250, 0, 129, 0, 253, 0, 129, 0, 228, 0, 129, 0, 229, 0,
            153, 0, 227, 0, 244, 0, 252, 0, 248, 0, 145, 0, 238, 0, 129, 0, 255, 0, 129, 0, 248, 0,
            133, 0, 244, 0, 129, 0, 232, 0, 129, 0});
            this.meritPresetMenuItem3.Click += new System.EventHandler(this.OnMeritMenuItemClick);
            // 
            // meritPresetMenuItem4
            // 
            this.meritPresetMenuItem4.Name = TextDecoder.Decode(new byte[] {
            212, 0, 212, 0, 228, 0, 216, 0, 222, 0, 229, 0, 222, 0, 252, 0, 238, 0, 223, 0, 212, 0,
            197, 0, 248, 0, 196, 0, 220, 0, 212, 0, 245, 0, 226, 0, 255, 0, 197, 0, 197, 0, 195, 0,
            194, 0, 220, 0});
            this.meritPresetMenuItem4.Size = new System.Drawing.Size(229, 22);
            this.meritPresetMenuItem4.Text = TextDecoder.Decode(new byte[] {
            152, 0, 201, 0, 226, 0, 129, 0, 238, 0, 129, 0, 254, 0, 129, 0, 238, 0, 129, 0, 245, 0,
            153, 0, 229, 0, 244, 0, 227, 0, 248, 0, 252, 0, 238, 0, 145, 0, 254, 0, 129, 0, 255, 0,
            129, 0, 229, 0, 131, 0, 228, 0, 129, 0, 244, 0, 129, 0});
            this.meritPresetMenuItem4.Click += new System.EventHandler(this.OnMeritMenuItemClick);
            // 
            // optionsMenu
            // 
            this.optionsMenu.Items.AddRange(
                new System.Windows.Forms.ToolStripItem[] {
            this.optionsMenuItem1,
            this.optionsMenuItem2,
            this.optionsMenuItem3,
            this.optionsMenuItem4,
            this.checkUpdateMenuItem,
            this.optionsSeparator,
            this.optionsCopyMenuItem1,
            this.optionsCopyMenuItem2,
            this.checkUpdateCopyMenuItem});
            this.optionsMenu.Name = TextDecoder.Decode(new byte[] {
            193, 0, 193, 0, 195, 0, 242, 0, 226, 0, 223, 0, 223, 0, 212, 0, 252, 0, 197, 0, 201, 0,
            212, 0, 197, 0, 196, 0, 222, 0, 197, 0, 196, 0, 216, 0, 214, 0});
            this.optionsMenu.ShowImageMargin = false;
            this.optionsMenu.Size = new System.Drawing.Size(130, 186);
            // 
            // optionsMenuItem1
            // 
            this.optionsMenuItem1.Name = TextDecoder.Decode(new byte[] {
            240, 0, 193, 0, 233, 0, 229, 0, 212, 0, 252, 0, 211, 0, 223, 0, 223, 0, 248, 0, 238, 0,
            220, 0, 212, 0, 197, 0, 244, 0, 196, 0, 208, 0, 212, 0, 221, 0, 226, 0, 245, 0, 196, 0,
            231, 0, 214, 0});
            this.optionsMenuItem1.Size = new System.Drawing.Size(129, 22);
            this.optionsMenuItem1.Text = TextDecoder.Decode(new byte[] {
            240, 0, 223, 0, 233, 0, 211, 0, 145, 0, 212, 0, 221, 0, 245, 0, 208, 0, 231, 0, 244, 0});
            this.optionsMenuItem1.Click += new System.EventHandler(this.OnOptionsMenuItemClick);
            // 
            // optionsMenuItem2
            // 
            this.optionsMenuItem2.Name = TextDecoder.Decode(new byte[] {
            252, 0, 193, 0, 249, 0, 229, 0, 221, 0, 252, 0, 208, 0, 223, 0, 244, 0, 248, 0, 220, 0,
            212, 0, 197, 0, 238, 0, 196, 0, 223, 0, 212, 0, 211, 0, 226, 0, 212, 0, 196, 0, 240, 0,
            214, 0});
            this.optionsMenuItem2.Size = new System.Drawing.Size(129, 22);
            this.optionsMenuItem2.Text = TextDecoder.Decode(new byte[] {
            252, 0, 223, 0, 249, 0, 211, 0, 212, 0, 221, 0, 145, 0, 208, 0, 240, 0, 244, 0});
            this.optionsMenuItem2.Click += new System.EventHandler(this.OnOptionsMenuItemClick);
            // 
            // optionsMenuItem3
            // 
            this.optionsMenuItem3.Name = TextDecoder.Decode(new byte[] {
            253, 0, 193, 0, 223, 0, 229, 0, 193, 0, 252, 0, 212, 0, 223, 0, 211, 0, 248, 0, 223, 0,
            212, 0, 238, 0, 220, 0, 244, 0, 197, 0, 208, 0, 196, 0, 221, 0, 212, 0, 254, 0, 226, 0,
            212, 0, 196, 0, 242, 0, 214, 0});
            this.optionsMenuItem3.Size = new System.Drawing.Size(129, 22);
            this.optionsMenuItem3.Text = TextDecoder.Decode(new byte[] {
            253, 0, 223, 0, 223, 0, 211, 0, 193, 0, 212, 0, 145, 0, 254, 0, 221, 0, 212, 0, 208, 0,
            242, 0, 244, 0});
            this.optionsMenuItem3.Click += new System.EventHandler(this.OnOptionsMenuItemClick);
            // 
            // optionsMenuItem4
            // 
            this.optionsMenuItem4.Name = TextDecoder.Decode(new byte[] {
            240, 0, 193, 0, 233, 0, 229, 0, 212, 0, 252, 0, 211, 0, 223, 0, 194, 0, 248, 0, 245, 0,
            212, 0, 220, 0, 238, 0, 197, 0, 216, 0, 196, 0, 208, 0, 212, 0, 221, 0, 226, 0, 245, 0,
            196, 0, 231, 0, 214, 0});
            this.optionsMenuItem4.Size = new System.Drawing.Size(129, 22);
            this.optionsMenuItem4.Text = TextDecoder.Decode(new byte[] {
            240, 0, 216, 0, 233, 0, 208, 0, 145, 0, 212, 0, 221, 0, 211, 0, 245, 0, 194, 0, 231, 0,
            245, 0});
            this.optionsMenuItem4.Click += new System.EventHandler(this.OnOptionsMenuItemClick);
            // 
            // checkUpdateMenuItem
            // 
            this.checkUpdateMenuItem.Name = TextDecoder.Decode(new byte[] {
            240, 0, 193, 0, 233, 0, 229, 0, 212, 0, 252, 0, 212, 0, 223, 0, 212, 0, 248, 0, 238, 0,
            220, 0, 212, 0, 197, 0, 245, 0, 196, 0, 221, 0, 212, 0, 197, 0, 226, 0, 245, 0, 196, 0,
            231, 0, 214, 0});
            this.checkUpdateMenuItem.Size = new System.Drawing.Size(129, 22);
            this.checkUpdateMenuItem.Click += new System.EventHandler(this.OnOptionsMenuItemClick);
            // 
            // optionsSeparator
            // 
            this.optionsSeparator.Name = TextDecoder.Decode(new byte[] {
            195, 0, 193, 0, 197, 0, 229, 0, 195, 0, 226, 0, 193, 0, 212, 0, 208, 0, 226, 0, 208, 0,
            196, 0, 222, 0, 214, 0});
            this.optionsSeparator.Size = new System.Drawing.Size(126, 6);
            // 
            // optionsCopyMenuItem1
            // 
            this.optionsCopyMenuItem1.Name = TextDecoder.Decode(new byte[] {
            131, 0, 193, 0, 231, 0, 229, 0, 245, 0, 252, 0, 221, 0, 223, 0, 208, 0, 248, 0, 244, 0,
            212, 0, 220, 0, 238, 0, 197, 0, 223, 0, 196, 0, 211, 0, 212, 0, 212, 0, 226, 0, 233, 0,
            196, 0, 240, 0, 214, 0});
            this.optionsCopyMenuItem1.Size = new System.Drawing.Size(129, 22);
            this.optionsCopyMenuItem1.Text = TextDecoder.Decode(new byte[] {
            131, 0, 223, 0, 231, 0, 211, 0, 245, 0, 145, 0, 212, 0, 221, 0, 233, 0, 208, 0, 240, 0,
            244, 0});
            this.optionsCopyMenuItem1.Click += new System.EventHandler(this.OnOptionsMenuItemClick);
            // 
            // optionsCopyMenuItem2
            // 
            this.optionsCopyMenuItem2.Name = TextDecoder.Decode(new byte[] {
            131, 0, 193, 0, 231, 0, 229, 0, 245, 0, 252, 0, 221, 0, 223, 0, 208, 0, 248, 0, 216, 0,
            212, 0, 238, 0, 220, 0, 245, 0, 197, 0, 194, 0, 196, 0, 211, 0, 212, 0, 212, 0, 226, 0,
            233, 0, 196, 0, 240, 0, 214, 0});
            this.optionsCopyMenuItem2.Size = new System.Drawing.Size(129, 22);
            this.optionsCopyMenuItem2.Text = TextDecoder.Decode(new byte[] {
            131, 0, 216, 0, 231, 0, 208, 0, 245, 0, 221, 0, 212, 0, 145, 0, 211, 0, 233, 0, 194, 0,
            240, 0, 245, 0});
            this.optionsCopyMenuItem2.Click += new System.EventHandler(this.OnOptionsMenuItemClick);
            // 
            // checkUpdateCopyMenuItem
            // 
            this.checkUpdateCopyMenuItem.Name = TextDecoder.Decode(new byte[] {
            131, 0, 193, 0, 231, 0, 229, 0, 245, 0, 252, 0, 197, 0, 223, 0, 221, 0, 248, 0, 245, 0,
            212, 0, 220, 0, 238, 0, 197, 0, 212, 0, 196, 0, 212, 0, 212, 0, 212, 0, 226, 0, 233, 0,
            196, 0, 240, 0, 214, 0});
            this.checkUpdateCopyMenuItem.Size = new System.Drawing.Size(129, 22);
            this.checkUpdateCopyMenuItem.Click += new System.EventHandler(this.OnOptionsMenuItemClick);
            // 
            // footerMenu
            // 
            this.footerMenu.Items.AddRange(
                new System.Windows.Forms.ToolStripItem[] {
            this.unregisterMenuItem,
            this.reregisterMenuItem});
            this.footerMenu.Name = TextDecoder.Decode(new byte[] {
            193, 0, 212, 0, 195, 0, 242, 0, 226, 0, 223, 0, 223, 0, 212, 0, 252, 0, 197, 0, 201, 0,
            212, 0, 197, 0, 196, 0, 222, 0, 197, 0, 214, 0, 216, 0, 195, 0});
            this.footerMenu.ShowImageMargin = false;
            this.footerMenu.Size = new System.Drawing.Size(43, 48);
            // 
            // unregisterMenuItem
            // 
            this.unregisterMenuItem.Name = TextDecoder.Decode(new byte[] {
            195, 0, 212, 0, 197, 0, 229, 0, 216, 0, 252, 0, 212, 0, 223, 0, 223, 0, 248, 0, 238, 0,
            220, 0, 212, 0, 197, 0, 228, 0, 196, 0, 195, 0, 212, 0, 214, 0, 226, 0, 194, 0, 214, 0,
            212, 0, 195, 0});
            this.unregisterMenuItem.Size = new System.Drawing.Size(42, 22);
            this.unregisterMenuItem.Click += new System.EventHandler(this.OnRegistrationMenuItemClick);
            // 
            // reregisterMenuItem
            // 
            this.reregisterMenuItem.Name = TextDecoder.Decode(new byte[] {
            195, 0, 212, 0, 197, 0, 229, 0, 216, 0, 252, 0, 212, 0, 223, 0, 212, 0, 248, 0, 238, 0,
            220, 0, 212, 0, 197, 0, 227, 0, 196, 0, 195, 0, 212, 0, 214, 0, 226, 0, 194, 0, 214, 0,
            212, 0, 195, 0});
            this.reregisterMenuItem.Size = new System.Drawing.Size(42, 22);
            this.reregisterMenuItem.Click += new System.EventHandler(this.OnRegistrationMenuItemClick);
            // 
            // mainSplitter
            // 
            this.mainSplitter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.mainSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainSplitter.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.mainSplitter.Location = new System.Drawing.Point(0, 0);
            this.mainSplitter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.mainSplitter.Name = TextDecoder.Decode(new byte[] {
            128, 0, 193, 0, 212, 0, 216, 0, 216, 0, 242, 0, 197, 0, 223, 0, 222, 0, 208, 0, 197, 0,
            223, 0, 221, 0, 195, 0, 194, 0});
            // 
            // mainSplitter.Panel1
            // 
            this.mainSplitter.Panel1.Controls.Add(this.measureList);
            this.mainSplitter.Panel1.Controls.Add(this.primaryList);
            this.mainSplitter.Panel1.Controls.Add(this.viewPanel);
            this.mainSplitter.Panel1.Controls.Add(this.checkPanel);
            this.mainSplitter.Panel1.Controls.Add(this.buttonSplitter);
            this.mainSplitter.Panel1.Padding = new System.Windows.Forms.Padding(1, 2, 1, 3);
            this.mainSplitter.Panel1MinSize = 270;
            // 
            // mainSplitter.Panel2
            // 
            this.mainSplitter.Panel2.Controls.Add(this.footerLabel);
            this.mainSplitter.Panel2.Controls.Add(this.footerCaptionLabel);
            this.mainSplitter.Panel2.Controls.Add(this.applyMeritButton);
            this.mainSplitter.Panel2.Controls.Add(this.inputBox);
            this.mainSplitter.Panel2.Controls.Add(this.optionsPanel);
            this.mainSplitter.Panel2.Controls.Add(this.slidePopup);
            this.mainSplitter.Panel2.Controls.Add(this.meritLabel);
            this.mainSplitter.Panel2.Controls.Add(this.filePathBox);
            this.mainSplitter.Panel2.Controls.Add(this.topArrowButton);
            this.mainSplitter.Panel2.Controls.Add(this.optionsValueLabel);
            this.mainSplitter.Panel2.Controls.Add(this.optionsCaptionLabel);
            this.mainSplitter.Panel2.Controls.Add(this.componentsListView);
            this.mainSplitter.Panel2.Controls.Add(this.componentsCaptionLabel);
            this.mainSplitter.Panel2.Controls.Add(this.hiddenFocusLabel);
            this.mainSplitter.Panel2.Controls.Add(this.productNameLabel);
            this.mainSplitter.Panel2.Controls.Add(this.toolbarPanel);
            this.mainSplitter.Panel2.Controls.Add(this.companyNameLabel);
            this.mainSplitter.Panel2.Controls.Add(this.descriptionLabel);
            this.mainSplitter.Panel2.Controls.Add(this.versionLabel);
            this.mainSplitter.Panel2.Controls.Add(this.targetCaptionLabel);
            this.mainSplitter.Panel2.Controls.Add(this.meritCaptionLabel);
            this.mainSplitter.Panel2.Controls.Add(this.TargetLabel);
            this.mainSplitter.Panel2.Controls.Add(this.filePathCaptionLabel);
            this.mainSplitter.Panel2.Controls.Add(this.versionCaptionLabel);
            this.mainSplitter.Panel2.Controls.Add(this.productCaptionLabel);
            this.mainSplitter.Panel2.Controls.Add(this.descriptionCaptionLabel);
            this.mainSplitter.Panel2.Controls.Add(this.companyCaptionLabel);
            this.mainSplitter.Panel2.Padding = new System.Windows.Forms.Padding(1, 0, 0, 3);
            this.mainSplitter.Panel2.SizeChanged += new System.EventHandler(this.OnResizeColumns);
            this.mainSplitter.Panel2MinSize = 20;
            this.mainSplitter.Size = new System.Drawing.Size(754, 542);
            this.mainSplitter.SplitterDistance = 270;
            this.mainSplitter.TabIndex = 0;
            this.mainSplitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.OnSplitterMoved);
            // 
            // measureList
            // 
            this.measureList.Columns.AddRange(
                new System.Windows.Forms.ColumnHeader[] {
            this.measureKeyColumn,
            this.measureValueColumn});
            this.measureList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.measureList.FullRowSelect = true;
            this.measureList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.measureList.HideSelection = false;
            this.measureList.Location = new System.Drawing.Point(1, 29);
            this.measureList.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.measureList.Name = TextDecoder.Decode(new byte[] {
            198, 0, 226, 0, 216, 0, 253, 0, 197, 0, 194, 0, 216, 0, 231, 0, 238, 0, 212, 0, 245, 0});
            this.measureList.Size = new System.Drawing.Size(264, 453);
            this.measureList.TabIndex = 1;
            this.measureList.UseCompatibleStateImageBehavior = false;
            this.measureList.View = System.Windows.Forms.View.Details;
            this.measureList.SelectedIndexChanged += new System.EventHandler(this.OnMeasureListSelectionChanged);
            this.measureList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnRefreshKeyDown);
            // 
            // measureKeyColumn
            // 
            this.measureKeyColumn.Text = "";
            this.measureKeyColumn.Width = 0;
            // 
            // measureValueColumn
            // 
            this.measureValueColumn.Text = "";
            this.measureValueColumn.Width = 0;
            // 
            // primaryList
            // 
            this.primaryList.Columns.AddRange(
                new System.Windows.Forms.ColumnHeader[] {
            this.primaryKeyColumn,
            this.primaryValueColumn});
            this.primaryList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.primaryList.FullRowSelect = true;
            this.primaryList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.primaryList.HideSelection = false;
            this.primaryList.Location = new System.Drawing.Point(1, 29);
            this.primaryList.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.primaryList.Name = TextDecoder.Decode(new byte[] {
            198, 0, 247, 0, 216, 0, 253, 0, 197, 0, 194, 0, 216, 0, 231, 0, 238, 0, 212, 0, 252, 0});
            this.primaryList.Size = new System.Drawing.Size(264, 453);
            this.primaryList.TabIndex = 2;
            this.primaryList.UseCompatibleStateImageBehavior = false;
            this.primaryList.View = System.Windows.Forms.View.Details;
            this.primaryList.SelectedIndexChanged += new System.EventHandler(this.OnPrimaryListSelectionChanged);
            this.primaryList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnRefreshKeyDown);
            // 
            // primaryKeyColumn
            // 
            this.primaryKeyColumn.Text = "";
            this.primaryKeyColumn.Width = 0;
            // 
            // primaryValueColumn
            // 
            this.primaryValueColumn.Text = "";
            this.primaryValueColumn.Width = 0;
            // 
            // viewPanel
            // 
            this.viewPanel.Controls.Add(this.flatViewRadio);
            this.viewPanel.Controls.Add(this.groupedViewRadio);
            this.viewPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.viewPanel.Location = new System.Drawing.Point(1, 2);
            this.viewPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.viewPanel.Name = TextDecoder.Decode(new byte[] {
            221, 0, 212, 0, 223, 0, 217, 0, 225, 0, 208, 0, 210, 0, 212, 0, 197, 0});
            this.viewPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.viewPanel.Size = new System.Drawing.Size(264, 27);
            this.viewPanel.TabIndex = 0;
            // 
            // flatViewRadio
            // 
            this.flatViewRadio.Appearance = System.Windows.Forms.Appearance.Button;
            this.flatViewRadio.AutoCheck = false;
            this.flatViewRadio.Dock = System.Windows.Forms.DockStyle.Left;
            this.flatViewRadio.Location = new System.Drawing.Point(128, 0);
            this.flatViewRadio.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.flatViewRadio.Name = TextDecoder.Decode(new byte[] {
            223, 0, 212, 0, 197, 0, 217, 0, 196, 0, 247, 0, 222, 0, 227, 0, 213, 0, 208, 0, 216, 0,
            238, 0, 243, 0, 252, 0, 197, 0, 210, 0, 222, 0, 197, 0});
            this.flatViewRadio.Size = new System.Drawing.Size(128, 25);
            this.flatViewRadio.TabIndex = 1;
            this.flatViewRadio.TabStop = true;
            this.flatViewRadio.Text = TextDecoder.Decode(new byte[] {
            223, 0, 212, 0, 216, 0, 216, 0, 208, 0, 145, 0, 223, 0, 196, 0, 222, 0, 247, 0, 213, 0,
            208, 0, 197, 0, 213, 0, 222, 0, 252, 0});
            this.flatViewRadio.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.flatViewRadio.UseVisualStyleBackColor = true;
            // 
            // groupedViewRadio
            // 
            this.groupedViewRadio.Appearance = System.Windows.Forms.Appearance.Button;
            this.groupedViewRadio.AutoCheck = false;
            this.groupedViewRadio.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupedViewRadio.Location = new System.Drawing.Point(0, 0);
            this.groupedViewRadio.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupedViewRadio.Name = TextDecoder.Decode(new byte[] {
            223, 0, 212, 0, 197, 0, 217, 0, 196, 0, 226, 0, 222, 0, 227, 0, 213, 0, 208, 0, 216, 0,
            238, 0, 243, 0, 245, 0, 197, 0, 210, 0, 222, 0, 197, 0});
            this.groupedViewRadio.Size = new System.Drawing.Size(128, 25);
            this.groupedViewRadio.TabIndex = 0;
            this.groupedViewRadio.TabStop = true;
            this.groupedViewRadio.Text = TextDecoder.Decode(new byte[] {
            198, 0, 216, 0, 217, 0, 212, 0, 197, 0, 210, 0, 226, 0, 195, 0, 222, 0, 245, 0});
            this.groupedViewRadio.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.groupedViewRadio.UseVisualStyleBackColor = true;
            // 
            // checkPanel
            // 
            this.checkPanel.Controls.Add(this.autoSizeCheckBox);
            this.checkPanel.Controls.Add(this.groupCheck);
            this.checkPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.checkPanel.Location = new System.Drawing.Point(1, 482);
            this.checkPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkPanel.Name = TextDecoder.Decode(new byte[] {
            221, 0, 216, 0, 223, 0, 197, 0, 225, 0, 216, 0, 208, 0, 221, 0, 193, 0, 194, 0, 200, 0,
            245, 0, 208, 0, 194, 0, 212, 0, 221, 0});
            this.checkPanel.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.checkPanel.Size = new System.Drawing.Size(264, 28);
            this.checkPanel.TabIndex = 3;
            // 
            // autoSizeCheckBox
            // 
            this.autoSizeCheckBox.AutoCheck = false;
            this.autoSizeCheckBox.AutoSize = true;
            this.autoSizeCheckBox.Checked = true;
            this.autoSizeCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.autoSizeCheckBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.autoSizeCheckBox.Location = new System.Drawing.Point(131, 0);
            this.autoSizeCheckBox.Name = TextDecoder.Decode(new byte[] {
            201, 0, 217, 0, 243, 0, 198, 0, 210, 0, 200, 0, 217, 0, 242, 0, 212, 0, 193, 0, 212, 0,
            229, 0, 218, 0, 222, 0, 222, 0, 194, 0});
            this.autoSizeCheckBox.Size = new System.Drawing.Size(90, 28);
            this.autoSizeCheckBox.TabIndex = 1;
            this.autoSizeCheckBox.Text = TextDecoder.Decode(new byte[] {
            212, 0, 217, 0, 200, 0, 198, 0, 145, 0, 229, 0, 222, 0, 193, 0, 226, 0});
            this.autoSizeCheckBox.UseVisualStyleBackColor = true;
            this.autoSizeCheckBox.Click += new System.EventHandler(this.OnAutoSizeToggled);
            // 
            // groupCheck
            // 
            this.groupCheck.AutoCheck = false;
            this.groupCheck.AutoSize = true;
            this.groupCheck.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupCheck.Location = new System.Drawing.Point(8, 0);
            this.groupCheck.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupCheck.Name = TextDecoder.Decode(new byte[] {
            201, 0, 217, 0, 243, 0, 198, 0, 210, 0, 195, 0, 217, 0, 196, 0, 193, 0, 242, 0, 222, 0,
            212, 0, 246, 0, 218, 0, 222, 0, 222, 0, 194, 0});
            this.groupCheck.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.groupCheck.Size = new System.Drawing.Size(123, 28);
            this.groupCheck.TabIndex = 0;
            this.groupCheck.Text = TextDecoder.Decode(new byte[] {
            194, 0, 217, 0, 196, 0, 198, 0, 195, 0, 216, 0, 145, 0, 223, 0, 246, 0, 145, 0, 222, 0,
            222, 0, 193, 0, 226, 0});
            this.groupCheck.UseVisualStyleBackColor = true;
            this.groupCheck.Click += new System.EventHandler(this.OnGroupingToggled);
            // 
            // buttonSplitter
            // 
            this.buttonSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonSplitter.IsSplitterFixed = true;
            this.buttonSplitter.Location = new System.Drawing.Point(1, 510);
            this.buttonSplitter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonSplitter.Name = TextDecoder.Decode(new byte[] {
            195, 0, 212, 0, 223, 0, 228, 0, 208, 0, 195, 0, 223, 0, 214, 0, 242, 0, 193, 0, 216, 0,
            221, 0, 197, 0, 226, 0, 222, 0, 212, 0, 197, 0, 223, 0, 216, 0, 214, 0, 212, 0, 195, 0});
            // 
            // buttonSplitter.Panel1
            // 
            this.buttonSplitter.Panel1.Controls.Add(this.registerButton);
            // 
            // buttonSplitter.Panel2
            // 
            this.buttonSplitter.Panel2.Controls.Add(this.unregisterButton);
            this.buttonSplitter.Size = new System.Drawing.Size(264, 25);
            this.buttonSplitter.SplitterDistance = 131;
            this.buttonSplitter.SplitterIncrement = 3;
            this.buttonSplitter.SplitterWidth = 1;
            this.buttonSplitter.TabIndex = 4;
            // 
            // registerButton
            // 
            this.registerButton.AllowDrop = true;
            this.registerButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.registerButton.Location = new System.Drawing.Point(0, 0);
            this.registerButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.registerButton.Name = TextDecoder.Decode(new byte[] {
            223, 0, 212, 0, 197, 0, 253, 0, 196, 0, 194, 0, 197, 0, 243, 0, 216, 0, 197, 0, 214, 0,
            222, 0, 195, 0});
            this.registerButton.Size = new System.Drawing.Size(131, 25);
            this.registerButton.TabIndex = 0;
            this.registerButton.Text = TextDecoder.Decode(new byte[] {
            159, 0, 212, 0, 159, 0, 216, 0, 212, 0, 197, 0, 194, 0, 195, 0, 214, 0, 159, 0, 227, 0});
            this.registerButton.UseVisualStyleBackColor = true;
            this.registerButton.Click += new System.EventHandler(this.OnRegisterClick);
            this.registerButton.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnRegisterDragDrop);
            this.registerButton.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnFileDragEnter);
            // 
            // unregisterButton
            // 
            this.unregisterButton.AllowDrop = true;
            this.unregisterButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.unregisterButton.Location = new System.Drawing.Point(0, 0);
            this.unregisterButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.unregisterButton.Name = TextDecoder.Decode(new byte[] {
            223, 0, 223, 0, 197, 0, 212, 0, 196, 0, 253, 0, 197, 0, 194, 0, 216, 0, 243, 0, 214, 0,
            197, 0, 227, 0, 222, 0, 196, 0});
            this.unregisterButton.Size = new System.Drawing.Size(132, 25);
            this.unregisterButton.TabIndex = 1;
            this.unregisterButton.Text = TextDecoder.Decode(new byte[] {
            195, 0, 223, 0, 197, 0, 212, 0, 216, 0, 214, 0, 194, 0, 195, 0, 212, 0, 228, 0});
            this.unregisterButton.UseVisualStyleBackColor = true;
            this.unregisterButton.Click += new System.EventHandler(this.OnUnregisterClick);
            this.unregisterButton.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnUnregisterDragDrop);
            this.unregisterButton.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnUnregisterDragEnter);
            // 
            // footerLabel
            // 
            this.footerLabel.AutoSize = true;
            this.footerLabel.ContextMenuStrip = this.summaryMenu;
            this.footerLabel.Location = new System.Drawing.Point(124, 194);
            this.footerLabel.Margin = new System.Windows.Forms.Padding(1, 0, 12, 0);
            this.footerLabel.Name = TextDecoder.Decode(new byte[] {
            221, 0, 195, 0, 211, 0, 213, 0, 253, 0, 210, 0, 222, 0, 231, 0, 194, 0, 195, 0, 212, 0,
            216, 0, 197, 0, 223, 0, 196, 0, 208, 0, 222, 0, 212, 0, 193, 0});
            this.footerLabel.Size = new System.Drawing.Size(12, 15);
            this.footerLabel.TabIndex = 21;
            this.footerLabel.Text = TextDecoder.Decode(new byte[] {
            156, 0});
            this.footerLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RememberLabelText);
            // 
            // footerCaptionLabel
            // 
            this.footerCaptionLabel.AutoSize = true;
            this.footerCaptionLabel.Location = new System.Drawing.Point(16, 194);
            this.footerCaptionLabel.Margin = new System.Windows.Forms.Padding(15, 5, 1, 0);
            this.footerCaptionLabel.Name = TextDecoder.Decode(new byte[] {
            136, 0, 208, 0, 212, 0, 211, 0, 221, 0, 221, 0});
            this.footerCaptionLabel.Size = new System.Drawing.Size(102, 15);
            this.footerCaptionLabel.TabIndex = 20;
            this.footerCaptionLabel.Text = TextDecoder.Decode(new byte[] {
            139, 0, 195, 0, 222, 0, 213, 0, 194, 0, 210, 0, 212, 0, 231, 0, 145, 0, 197, 0, 195, 0,
            196, 0, 216, 0, 222, 0, 223, 0, 225, 0});
            // 
            // applyMeritButton
            // 
            this.applyMeritButton.Location = new System.Drawing.Point(216, 70);
            this.applyMeritButton.Margin = new System.Windows.Forms.Padding(3, 1, 3, 4);
            this.applyMeritButton.Name = TextDecoder.Decode(new byte[] {
            223, 0, 212, 0, 197, 0, 216, 0, 196, 0, 226, 0, 197, 0, 212, 0, 243, 0, 197, 0, 197, 0,
            195, 0, 222, 0, 220, 0});
            this.applyMeritButton.Size = new System.Drawing.Size(75, 25);
            this.applyMeritButton.TabIndex = 9;
            this.applyMeritButton.Text = TextDecoder.Decode(new byte[] {
            197, 0, 212, 0, 226, 0});
            this.applyMeritButton.UseVisualStyleBackColor = true;
            this.applyMeritButton.Visible = false;
            this.applyMeritButton.Click += new System.EventHandler(this.OnApplyMeritClick);
            // 
            // inputBox
            // 
            this.inputBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.inputBox.Location = new System.Drawing.Point(127, 71);
            this.inputBox.Margin = new System.Windows.Forms.Padding(6, 1, 3, 4);
            this.inputBox.MaxLength = 10;
            this.inputBox.Name = TextDecoder.Decode(new byte[] {
            201, 0, 212, 0, 243, 0, 216, 0, 201, 0, 212, 0, 229, 0, 197, 0, 197, 0, 195, 0, 222, 0,
            220, 0});
            this.inputBox.Size = new System.Drawing.Size(83, 23);
            this.inputBox.TabIndex = 8;
            this.inputBox.Visible = false;
            this.inputBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnInputKeyDown);
            // 
            // optionsPanel
            // 
            this.optionsPanel.Controls.Add(this.option5Check);
            this.optionsPanel.Controls.Add(this.option4Check);
            this.optionsPanel.Controls.Add(this.secondaryFlagCheck);
            this.optionsPanel.Controls.Add(this.primaryFlagCheck);
            this.optionsPanel.Location = new System.Drawing.Point(127, 53);
            this.optionsPanel.Margin = new System.Windows.Forms.Padding(3, 3, 1, 3);
            this.optionsPanel.Name = TextDecoder.Decode(new byte[] {
            221, 0, 197, 0, 223, 0, 195, 0, 225, 0, 211, 0, 212, 0, 197, 0, 196, 0, 194, 0, 216, 0,
            208, 0, 197, 0, 212, 0, 208, 0});
            this.optionsPanel.Size = new System.Drawing.Size(347, 20);
            this.optionsPanel.TabIndex = 4;
            // 
            // option5Check
            // 
            this.option5Check.AutoCheck = false;
            this.option5Check.AutoSize = true;
            this.option5Check.Dock = System.Windows.Forms.DockStyle.Left;
            this.option5Check.Location = new System.Drawing.Point(214, 0);
            this.option5Check.Margin = new System.Windows.Forms.Padding(1, 4, 3, 1);
            this.option5Check.Name = TextDecoder.Decode(new byte[] {
            200, 0, 197, 0, 223, 0, 195, 0, 194, 0, 211, 0, 238, 0, 197, 0, 222, 0, 242, 0, 218, 0,
            210, 0, 212, 0, 217, 0, 243, 0, 212, 0, 201, 0, 196, 0, 229, 0, 216, 0, 254, 0, 197, 0,
            221, 0, 208, 0});
            this.option5Check.Size = new System.Drawing.Size(115, 20);
            this.option5Check.TabIndex = 8;
            this.option5Check.Text = TextDecoder.Decode(new byte[] {
            200, 0, 195, 0, 223, 0, 223, 0, 145, 0, 210, 0, 213, 0, 222, 0, 212, 0, 194, 0, 254, 0,
            208, 0, 221, 0, 229, 0});
            this.option5Check.UseVisualStyleBackColor = true;
            // 
            // option4Check
            // 
            this.option4Check.AutoCheck = false;
            this.option4Check.AutoSize = true;
            this.option4Check.Dock = System.Windows.Forms.DockStyle.Left;
            this.option4Check.Location = new System.Drawing.Point(131, 0);
            this.option4Check.Margin = new System.Windows.Forms.Padding(1, 4, 1, 1);
            this.option4Check.Name = TextDecoder.Decode(new byte[] {
            230, 0, 197, 0, 238, 0, 195, 0, 222, 0, 211, 0, 218, 0, 197, 0, 212, 0, 217, 0, 242, 0,
            212, 0, 210, 0, 196, 0, 243, 0, 216, 0, 201, 0, 197, 0, 249, 0, 208, 0});
            this.option4Check.Size = new System.Drawing.Size(83, 20);
            this.option4Check.TabIndex = 7;
            this.option4Check.Text = TextDecoder.Decode(new byte[] {
            212, 0, 208, 0, 208, 0, 198, 0, 213, 0, 195, 0, 195, 0, 249, 0});
            this.option4Check.UseVisualStyleBackColor = true;
            // 
            // secondaryFlagCheck
            // 
            this.secondaryFlagCheck.AutoCheck = false;
            this.secondaryFlagCheck.AutoSize = true;
            this.secondaryFlagCheck.Dock = System.Windows.Forms.DockStyle.Left;
            this.secondaryFlagCheck.Location = new System.Drawing.Point(66, 0);
            this.secondaryFlagCheck.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
            this.secondaryFlagCheck.Name = TextDecoder.Decode(new byte[] {
            128, 0, 197, 0, 245, 0, 195, 0, 245, 0, 211, 0, 201, 0, 197, 0, 243, 0, 242, 0, 210, 0,
            212, 0, 217, 0, 218, 0, 212, 0, 222, 0, 196, 0, 238, 0, 216, 0, 130, 0, 197, 0, 128, 0,
            208, 0});
            this.secondaryFlagCheck.Size = new System.Drawing.Size(65, 20);
            this.secondaryFlagCheck.TabIndex = 6;
            this.secondaryFlagCheck.Text = TextDecoder.Decode(new byte[] {
            128, 0, 130, 0, 245, 0, 128, 0, 245, 0});
            this.secondaryFlagCheck.UseVisualStyleBackColor = true;
            // 
            // primaryFlagCheck
            // 
            this.primaryFlagCheck.AutoCheck = false;
            this.primaryFlagCheck.AutoSize = true;
            this.primaryFlagCheck.Dock = System.Windows.Forms.DockStyle.Left;
            this.primaryFlagCheck.Location = new System.Drawing.Point(0, 0);
            this.primaryFlagCheck.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
            this.primaryFlagCheck.Name = TextDecoder.Decode(new byte[] {
            131, 0, 197, 0, 231, 0, 195, 0, 245, 0, 211, 0, 201, 0, 197, 0, 243, 0, 242, 0, 210, 0,
            212, 0, 217, 0, 218, 0, 212, 0, 222, 0, 196, 0, 238, 0, 216, 0, 233, 0, 197, 0, 240, 0,
            208, 0});
            this.primaryFlagCheck.Size = new System.Drawing.Size(66, 20);
            this.primaryFlagCheck.TabIndex = 5;
            this.primaryFlagCheck.Text = TextDecoder.Decode(new byte[] {
            131, 0, 233, 0, 231, 0, 240, 0, 245, 0});
            this.primaryFlagCheck.UseVisualStyleBackColor = true;
            // 
            // slidePopup
            // 
            this.slidePopup.Location = new System.Drawing.Point(138, 73);
            this.slidePopup.Margin = new System.Windows.Forms.Padding(1, 3, 3, 3);
            this.slidePopup.Name = TextDecoder.Decode(new byte[] {
            223, 0, 212, 0, 197, 0, 216, 0, 196, 0, 252, 0, 196, 0, 223, 0, 212, 0, 243, 0, 197, 0,
            197, 0, 195, 0, 222, 0, 220, 0});
            this.slidePopup.Size = new System.Drawing.Size(17, 17);
            this.slidePopup.TabIndex = 7;
            this.slidePopup.UseVisualStyleBackColor = true;
            this.slidePopup.Enter += new System.EventHandler(this.OnHiddenFocusRequested);
            // 
            // meritLabel
            // 
            this.meritLabel.AutoSize = true;
            this.meritLabel.Location = new System.Drawing.Point(124, 74);
            this.meritLabel.Margin = new System.Windows.Forms.Padding(6, 0, 1, 0);
            this.meritLabel.Name = TextDecoder.Decode(new byte[] {
            221, 0, 212, 0, 211, 0, 216, 0, 253, 0, 197, 0, 208, 0, 195, 0, 212, 0, 220, 0});
            this.meritLabel.Size = new System.Drawing.Size(12, 15);
            this.meritLabel.TabIndex = 6;
            this.meritLabel.Text = TextDecoder.Decode(new byte[] {
            156, 0});
            this.meritLabel.DoubleClick += new System.EventHandler(this.OnMeritLabelDoubleClick);
            this.meritLabel.SizeChanged += new System.EventHandler(this.SlideAnchorLabel);
            // 
            // filePathBox
            // 
            this.filePathBox.AutoSize = true;
            this.filePathBox.ContextMenuStrip = this.summaryMenu;
            this.filePathBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.filePathBox.Font = new System.Drawing.Font(TextDecoder.Decode(new byte[] {
            248, 0, 212, 0, 145, 0, 195, 0, 200, 0, 222, 0, 216, 0, 228, 0, 252, 0}), 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.filePathBox.Location = new System.Drawing.Point(124, 94);
            this.filePathBox.Margin = new System.Windows.Forms.Padding(6, 0, 12, 0);
            this.filePathBox.MaximumSize = new System.Drawing.Size(362, 18);
            this.filePathBox.Name = TextDecoder.Decode(new byte[] {
            221, 0, 208, 0, 211, 0, 217, 0, 253, 0, 208, 0, 197, 0, 212, 0, 193, 0});
            this.filePathBox.Size = new System.Drawing.Size(12, 15);
            this.filePathBox.TabIndex = 11;
            this.filePathBox.Text = TextDecoder.Decode(new byte[] {
            156, 0});
            this.filePathBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OpenLinkOnClick);
            this.filePathBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RememberLabelText);
            // 
            // topArrowButton
            // 
            this.topArrowButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.topArrowButton.Location = new System.Drawing.Point(449, 2);
            this.topArrowButton.Name = TextDecoder.Decode(new byte[] {
            223, 0, 252, 0, 197, 0, 223, 0, 196, 0, 243, 0, 196, 0, 197, 0, 212, 0, 222, 0, 210, 0});
            this.topArrowButton.Size = new System.Drawing.Size(25, 25);
            this.topArrowButton.TabIndex = 24;
            this.topArrowButton.UseVisualStyleBackColor = true;
            this.topArrowButton.Enter += new System.EventHandler(this.OnHiddenFocusRequested);
            // 
            // optionsValueLabel
            // 
            this.optionsValueLabel.AutoSize = true;
            this.optionsValueLabel.ContextMenuStrip = this.introMenu;
            this.optionsValueLabel.Font = new System.Drawing.Font(TextDecoder.Decode(new byte[] {
            248, 0, 212, 0, 145, 0, 195, 0, 200, 0, 222, 0, 216, 0, 228, 0, 252, 0}), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.optionsValueLabel.Location = new System.Drawing.Point(124, 54);
            this.optionsValueLabel.Name = TextDecoder.Decode(new byte[] {
            221, 0, 197, 0, 211, 0, 195, 0, 253, 0, 211, 0, 212, 0, 197, 0, 196, 0, 194, 0, 216, 0,
            208, 0, 197, 0, 212, 0, 208, 0});
            this.optionsValueLabel.Size = new System.Drawing.Size(12, 15);
            this.optionsValueLabel.TabIndex = 4;
            this.optionsValueLabel.Text = TextDecoder.Decode(new byte[] {
            156, 0});
            this.optionsValueLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RememberLabelText);
            // 
            // optionsCaptionLabel
            // 
            this.optionsCaptionLabel.AutoSize = true;
            this.optionsCaptionLabel.Location = new System.Drawing.Point(16, 54);
            this.optionsCaptionLabel.Margin = new System.Windows.Forms.Padding(15, 5, 1, 0);
            this.optionsCaptionLabel.Name = TextDecoder.Decode(new byte[] {
            128, 0, 208, 0, 212, 0, 211, 0, 221, 0, 221, 0});
            this.optionsCaptionLabel.Size = new System.Drawing.Size(64, 15);
            this.optionsCaptionLabel.TabIndex = 3;
            this.optionsCaptionLabel.Text = TextDecoder.Decode(new byte[] {
            139, 0, 197, 0, 197, 0, 195, 0, 211, 0, 216, 0, 196, 0, 197, 0, 212, 0, 240, 0});
            // 
            // componentsListView
            // 
            this.componentsListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.componentsListView.Columns.AddRange(
                new System.Windows.Forms.ColumnHeader[] {
            this.componentsNameColumn,
            this.componentsValueColumn,
            this.componentsExtraColumn});
            this.componentsListView.ContextMenuStrip = this.pageMenu;
            this.componentsListView.FullRowSelect = true;
            this.componentsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.componentsListView.Location = new System.Drawing.Point(19, 233);
            this.componentsListView.Margin = new System.Windows.Forms.Padding(19, 4, 19, 10);
            this.componentsListView.Name = TextDecoder.Decode(new byte[] {
            198, 0, 197, 0, 216, 0, 223, 0, 197, 0, 222, 0, 216, 0, 253, 0, 194, 0, 215, 0, 231, 0,
            248, 0, 212, 0, 220, 0});
            this.componentsListView.Size = new System.Drawing.Size(438, 269);
            this.componentsListView.TabIndex = 23;
            this.componentsListView.UseCompatibleStateImageBehavior = false;
            this.componentsListView.View = System.Windows.Forms.View.Details;
            // 
            // componentsNameColumn
            // 
            this.componentsNameColumn.Text = TextDecoder.Decode(new byte[] {
            212, 0, 208, 0, 200, 0, 222, 0, 145, 0, 195, 0, 229, 0, 219, 0, 193, 0, 252, 0});
            this.componentsNameColumn.Width = 0;
            // 
            // componentsValueColumn
            // 
            this.componentsValueColumn.Text = TextDecoder.Decode(new byte[] {
            212, 0, 196, 0, 200, 0, 229, 0, 145, 0, 211, 0, 193, 0, 226, 0});
            this.componentsValueColumn.Width = 0;
            // 
            // componentsExtraColumn
            // 
            this.componentsExtraColumn.Text = "";
            this.componentsExtraColumn.Width = 0;
            // 
            // componentsCaptionLabel
            // 
            this.componentsCaptionLabel.AutoSize = true;
            this.componentsCaptionLabel.Location = new System.Drawing.Point(16, 214);
            this.componentsCaptionLabel.Margin = new System.Windows.Forms.Padding(15, 5, 1, 0);
            this.componentsCaptionLabel.Name = TextDecoder.Decode(new byte[] {
            221, 0, 197, 0, 211, 0, 208, 0, 253, 0, 212, 0, 220, 0});
            this.componentsCaptionLabel.Size = new System.Drawing.Size(78, 15);
            this.componentsCaptionLabel.TabIndex = 22;
            this.componentsCaptionLabel.Text = TextDecoder.Decode(new byte[] {
            139, 0, 212, 0, 193, 0, 216, 0, 229, 0, 145, 0, 208, 0, 200, 0, 213, 0, 212, 0, 252, 0});
            // 
            // hiddenFocusLabel
            // 
            this.hiddenFocusLabel.AutoSize = true;
            this.hiddenFocusLabel.ContextMenuStrip = this.summaryMenu;
            this.hiddenFocusLabel.Font = new System.Drawing.Font(TextDecoder.Decode(new byte[] {
            248, 0, 212, 0, 145, 0, 195, 0, 200, 0, 222, 0, 216, 0, 228, 0, 252, 0}), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.hiddenFocusLabel.Location = new System.Drawing.Point(9, 10);
            this.hiddenFocusLabel.Margin = new System.Windows.Forms.Padding(8, 3, 3, 0);
            this.hiddenFocusLabel.Name = TextDecoder.Decode(new byte[] {
            221, 0, 208, 0, 211, 0, 212, 0, 253, 0, 208, 0, 220, 0, 212, 0, 223, 0});
            this.hiddenFocusLabel.Size = new System.Drawing.Size(13, 15);
            this.hiddenFocusLabel.TabIndex = 0;
            this.hiddenFocusLabel.Text = TextDecoder.Decode(new byte[] {
            156, 0});
            this.hiddenFocusLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RememberLabelText);
            // 
            // productNameLabel
            // 
            this.productNameLabel.AutoEllipsis = true;
            this.productNameLabel.AutoSize = true;
            this.productNameLabel.ContextMenuStrip = this.summaryMenu;
            this.productNameLabel.Location = new System.Drawing.Point(124, 174);
            this.productNameLabel.Margin = new System.Windows.Forms.Padding(6, 0, 12, 0);
            this.productNameLabel.MaximumSize = new System.Drawing.Size(362, 18);
            this.productNameLabel.Name = TextDecoder.Decode(new byte[] {
            221, 0, 195, 0, 211, 0, 213, 0, 253, 0, 210, 0, 220, 0, 208, 0, 255, 0, 197, 0, 212, 0,
            196, 0, 208, 0, 222, 0, 212, 0, 193, 0});
            this.productNameLabel.Size = new System.Drawing.Size(12, 15);
            this.productNameLabel.TabIndex = 19;
            this.productNameLabel.Text = TextDecoder.Decode(new byte[] {
            156, 0});
            this.productNameLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RememberLabelText);
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.Controls.Add(this.noticePopup);
            this.toolbarPanel.Controls.Add(this.openFolderButton);
            this.toolbarPanel.Controls.Add(this.warningPopup);
            this.toolbarPanel.Controls.Add(this.archPanel);
            this.toolbarPanel.Controls.Add(this.radioArch64);
            this.toolbarPanel.Controls.Add(this.bit32Radio);
            this.toolbarPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolbarPanel.Location = new System.Drawing.Point(1, 510);
            this.toolbarPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.toolbarPanel.Name = TextDecoder.Decode(new byte[] {
            221, 0, 216, 0, 223, 0, 197, 0, 225, 0, 195, 0, 222, 0, 196, 0, 197, 0, 197, 0, 243, 0,
            223, 0, 212, 0, 208, 0, 221, 0, 212, 0, 215, 0});
            this.toolbarPanel.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.toolbarPanel.Size = new System.Drawing.Size(475, 25);
            this.toolbarPanel.TabIndex = 24;
            // 
            // noticePopup
            // 
            this.noticePopup.Dock = System.Windows.Forms.DockStyle.Left;
            this.noticePopup.Location = new System.Drawing.Point(353, 0);
            this.noticePopup.MinimumSize = new System.Drawing.Size(100, 25);
            this.noticePopup.Name = TextDecoder.Decode(new byte[] {
            223, 0, 193, 0, 197, 0, 242, 0, 196, 0, 194, 0, 196, 0, 222, 0, 212, 0, 252, 0, 220, 0,
            223, 0, 197, 0, 243, 0, 196, 0, 197, 0, 196, 0, 222, 0, 214, 0});
            this.noticePopup.Size = new System.Drawing.Size(100, 25);
            this.noticePopup.TabIndex = 5;
            this.noticePopup.UseVisualStyleBackColor = true;
            // 
            // openFolderButton
            // 
            this.openFolderButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.openFolderButton.Location = new System.Drawing.Point(253, 0);
            this.openFolderButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.openFolderButton.MinimumSize = new System.Drawing.Size(100, 25);
            this.openFolderButton.Name = TextDecoder.Decode(new byte[] {
            223, 0, 195, 0, 197, 0, 193, 0, 196, 0, 195, 0, 200, 0, 197, 0, 243, 0, 212, 0, 197, 0,
            222, 0, 222, 0, 193, 0});
            this.openFolderButton.Size = new System.Drawing.Size(100, 25);
            this.openFolderButton.TabIndex = 4;
            this.openFolderButton.Text = TextDecoder.Decode(new byte[] {
            159, 0, 195, 0, 159, 0, 193, 0, 197, 0, 195, 0, 212, 0, 200, 0, 222, 0, 159, 0, 225, 0});
            this.openFolderButton.UseVisualStyleBackColor = true;
            this.openFolderButton.Click += new System.EventHandler(this.OnPropertyPagesClick);
            // 
            // warningPopup
            // 
            this.warningPopup.Dock = System.Windows.Forms.DockStyle.Left;
            this.warningPopup.Location = new System.Drawing.Point(153, 0);
            this.warningPopup.MinimumSize = new System.Drawing.Size(100, 25);
            this.warningPopup.Name = TextDecoder.Decode(new byte[] {
            223, 0, 212, 0, 197, 0, 243, 0, 196, 0, 197, 0, 214, 0, 222, 0, 195, 0});
            this.warningPopup.Size = new System.Drawing.Size(100, 25);
            this.warningPopup.TabIndex = 3;
            this.warningPopup.UseVisualStyleBackColor = true;
            // 
            // archPanel
            // 
            this.archPanel.Controls.Add(this.dividerLabel);
            this.archPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.archPanel.Location = new System.Drawing.Point(142, 0);
            this.archPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.archPanel.Name = TextDecoder.Decode(new byte[] {
            221, 0, 200, 0, 223, 0, 212, 0, 225, 0, 208, 0, 193, 0, 212, 0, 197, 0});
            this.archPanel.Size = new System.Drawing.Size(11, 25);
            this.archPanel.TabIndex = 2;
            // 
            // dividerLabel
            // 
            this.dividerLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dividerLabel.Location = new System.Drawing.Point(5, 2);
            this.dividerLabel.Name = TextDecoder.Decode(new byte[] {
            221, 0, 200, 0, 211, 0, 212, 0, 253, 0, 216, 0, 223, 0, 212, 0, 253, 0, 208, 0, 193, 0,
            212, 0, 197, 0});
            this.dividerLabel.Size = new System.Drawing.Size(2, 21);
            this.dividerLabel.TabIndex = 0;
            // 
            // radioArch64
            // 
            this.radioArch64.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioArch64.AutoCheck = false;
            this.radioArch64.Dock = System.Windows.Forms.DockStyle.Left;
            this.radioArch64.Location = new System.Drawing.Point(72, 0);
            this.radioArch64.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radioArch64.Name = TextDecoder.Decode(new byte[] {
            223, 0, 200, 0, 197, 0, 212, 0, 196, 0, 133, 0, 222, 0, 208, 0, 213, 0, 216, 0, 227, 0,
            243, 0, 135, 0, 197, 0, 193, 0, 222, 0, 197, 0});
            this.radioArch64.Size = new System.Drawing.Size(70, 25);
            this.radioArch64.TabIndex = 1;
            this.radioArch64.TabStop = true;
            this.radioArch64.Text = TextDecoder.Decode(new byte[] {
            197, 0, 133, 0, 211, 0, 216, 0, 135, 0});
            this.radioArch64.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioArch64.UseVisualStyleBackColor = true;
            // 
            // bit32Radio
            // 
            this.bit32Radio.Appearance = System.Windows.Forms.Appearance.Button;
            this.bit32Radio.AutoCheck = false;
            this.bit32Radio.Dock = System.Windows.Forms.DockStyle.Left;
            this.bit32Radio.Location = new System.Drawing.Point(2, 0);
            this.bit32Radio.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.bit32Radio.Name = TextDecoder.Decode(new byte[] {
            223, 0, 200, 0, 197, 0, 212, 0, 196, 0, 131, 0, 222, 0, 208, 0, 213, 0, 216, 0, 227, 0,
            243, 0, 130, 0, 197, 0, 193, 0, 222, 0, 197, 0});
            this.bit32Radio.Size = new System.Drawing.Size(70, 25);
            this.bit32Radio.TabIndex = 0;
            this.bit32Radio.TabStop = true;
            this.bit32Radio.Text = TextDecoder.Decode(new byte[] {
            197, 0, 131, 0, 211, 0, 216, 0, 130, 0});
            this.bit32Radio.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bit32Radio.UseVisualStyleBackColor = true;
            // 
            // companyNameLabel
            // 
            this.companyNameLabel.AutoEllipsis = true;
            this.companyNameLabel.AutoSize = true;
            this.companyNameLabel.ContextMenuStrip = this.summaryMenu;
            this.companyNameLabel.Location = new System.Drawing.Point(124, 154);
            this.companyNameLabel.Margin = new System.Windows.Forms.Padding(1, 0, 12, 0);
            this.companyNameLabel.MaximumSize = new System.Drawing.Size(362, 18);
            this.companyNameLabel.Name = TextDecoder.Decode(new byte[] {
            221, 0, 222, 0, 211, 0, 193, 0, 253, 0, 223, 0, 220, 0, 208, 0, 255, 0, 200, 0, 212, 0,
            208, 0, 208, 0, 220, 0, 212, 0, 210, 0});
            this.companyNameLabel.Size = new System.Drawing.Size(12, 15);
            this.companyNameLabel.TabIndex = 17;
            this.companyNameLabel.Text = TextDecoder.Decode(new byte[] {
            156, 0});
            this.companyNameLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RememberLabelText);
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoEllipsis = true;
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.ContextMenuStrip = this.summaryMenu;
            this.descriptionLabel.Location = new System.Drawing.Point(124, 134);
            this.descriptionLabel.Margin = new System.Windows.Forms.Padding(6, 0, 12, 0);
            this.descriptionLabel.MaximumSize = new System.Drawing.Size(362, 18);
            this.descriptionLabel.Name = TextDecoder.Decode(new byte[] {
            221, 0, 212, 0, 211, 0, 210, 0, 253, 0, 208, 0, 194, 0, 212, 0, 213, 0});
            this.descriptionLabel.Size = new System.Drawing.Size(12, 15);
            this.descriptionLabel.TabIndex = 15;
            this.descriptionLabel.Text = TextDecoder.Decode(new byte[] {
            156, 0});
            this.descriptionLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RememberLabelText);
            // 
            // versionLabel
            // 
            this.versionLabel.AutoEllipsis = true;
            this.versionLabel.AutoSize = true;
            this.versionLabel.ContextMenuStrip = this.summaryMenu;
            this.versionLabel.Location = new System.Drawing.Point(124, 114);
            this.versionLabel.Margin = new System.Windows.Forms.Padding(6, 0, 12, 0);
            this.versionLabel.MaximumSize = new System.Drawing.Size(362, 18);
            this.versionLabel.Name = TextDecoder.Decode(new byte[] {
            221, 0, 212, 0, 211, 0, 194, 0, 253, 0, 223, 0, 222, 0, 216, 0, 208, 0, 195, 0, 212, 0,
            199, 0});
            this.versionLabel.Size = new System.Drawing.Size(12, 15);
            this.versionLabel.TabIndex = 13;
            this.versionLabel.Text = TextDecoder.Decode(new byte[] {
            156, 0});
            this.versionLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RememberLabelText);
            // 
            // targetCaptionLabel
            // 
            this.targetCaptionLabel.AutoSize = true;
            this.targetCaptionLabel.Location = new System.Drawing.Point(16, 34);
            this.targetCaptionLabel.Margin = new System.Windows.Forms.Padding(15, 9, 3, 0);
            this.targetCaptionLabel.Name = TextDecoder.Decode(new byte[] {
            131, 0, 208, 0, 212, 0, 211, 0, 221, 0, 221, 0});
            this.targetCaptionLabel.Size = new System.Drawing.Size(49, 15);
            this.targetCaptionLabel.TabIndex = 1;
            this.targetCaptionLabel.Text = TextDecoder.Decode(new byte[] {
            139, 0, 253, 0, 248, 0, 226, 0, 245, 0, 242, 0});
            // 
            // meritCaptionLabel
            // 
            this.meritCaptionLabel.AutoSize = true;
            this.meritCaptionLabel.Location = new System.Drawing.Point(16, 74);
            this.meritCaptionLabel.Margin = new System.Windows.Forms.Padding(15, 5, 1, 0);
            this.meritCaptionLabel.Name = TextDecoder.Decode(new byte[] {
            130, 0, 208, 0, 212, 0, 211, 0, 221, 0, 221, 0});
            this.meritCaptionLabel.Size = new System.Drawing.Size(42, 15);
            this.meritCaptionLabel.TabIndex = 5;
            this.meritCaptionLabel.Text = TextDecoder.Decode(new byte[] {
            139, 0, 212, 0, 216, 0, 195, 0, 197, 0, 252, 0});
            // 
            // TargetLabel
            // 
            this.TargetLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TargetLabel.AutoEllipsis = true;
            this.TargetLabel.AutoSize = true;
            this.TargetLabel.ContextMenuStrip = this.summaryMenu;
            this.TargetLabel.Location = new System.Drawing.Point(124, 34);
            this.TargetLabel.Margin = new System.Windows.Forms.Padding(6, 0, 12, 0);
            this.TargetLabel.MaximumSize = new System.Drawing.Size(362, 18);
            this.TargetLabel.Name = TextDecoder.Decode(new byte[] {
            221, 0, 221, 0, 211, 0, 216, 0, 253, 0, 213, 0, 208, 0, 194, 0, 212, 0, 210, 0});
            this.TargetLabel.Size = new System.Drawing.Size(12, 15);
            this.TargetLabel.TabIndex = 2;
            this.TargetLabel.Text = TextDecoder.Decode(new byte[] {
            156, 0});
            this.TargetLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RememberLabelText);
            // 
            // filePathCaptionLabel
            // 
            this.filePathCaptionLabel.AutoSize = true;
            this.filePathCaptionLabel.Location = new System.Drawing.Point(16, 94);
            this.filePathCaptionLabel.Margin = new System.Windows.Forms.Padding(15, 5, 1, 0);
            this.filePathCaptionLabel.Name = TextDecoder.Decode(new byte[] {
            133, 0, 208, 0, 212, 0, 211, 0, 221, 0, 221, 0});
            this.filePathCaptionLabel.Size = new System.Drawing.Size(71, 15);
            this.filePathCaptionLabel.TabIndex = 10;
            this.filePathCaptionLabel.Text = TextDecoder.Decode(new byte[] {
            139, 0, 216, 0, 220, 0, 212, 0, 255, 0, 145, 0, 208, 0, 221, 0, 212, 0, 247, 0});
            // 
            // versionCaptionLabel
            // 
            this.versionCaptionLabel.AutoSize = true;
            this.versionCaptionLabel.Location = new System.Drawing.Point(16, 114);
            this.versionCaptionLabel.Margin = new System.Windows.Forms.Padding(15, 5, 1, 0);
            this.versionCaptionLabel.Name = TextDecoder.Decode(new byte[] {
            132, 0, 208, 0, 212, 0, 211, 0, 221, 0, 221, 0});
            this.versionCaptionLabel.Size = new System.Drawing.Size(78, 15);
            this.versionCaptionLabel.TabIndex = 12;
            this.versionCaptionLabel.Text = TextDecoder.Decode(new byte[] {
            139, 0, 216, 0, 222, 0, 212, 0, 194, 0, 231, 0, 212, 0, 195, 0, 145, 0, 216, 0, 221, 0,
            223, 0, 247, 0});
            // 
            // productCaptionLabel
            // 
            this.productCaptionLabel.AutoSize = true;
            this.productCaptionLabel.Location = new System.Drawing.Point(16, 174);
            this.productCaptionLabel.Margin = new System.Windows.Forms.Padding(15, 5, 1, 0);
            this.productCaptionLabel.Name = TextDecoder.Decode(new byte[] {
            137, 0, 208, 0, 212, 0, 211, 0, 221, 0, 221, 0});
            this.productCaptionLabel.Size = new System.Drawing.Size(95, 15);
            this.productCaptionLabel.TabIndex = 18;
            this.productCaptionLabel.Text = TextDecoder.Decode(new byte[] {
            139, 0, 195, 0, 220, 0, 213, 0, 255, 0, 210, 0, 197, 0, 145, 0, 196, 0, 208, 0, 222, 0,
            212, 0, 225, 0});
            // 
            // descriptionCaptionLabel
            // 
            this.descriptionCaptionLabel.AutoSize = true;
            this.descriptionCaptionLabel.Location = new System.Drawing.Point(16, 134);
            this.descriptionCaptionLabel.Margin = new System.Windows.Forms.Padding(15, 5, 1, 0);
            this.descriptionCaptionLabel.Name = TextDecoder.Decode(new byte[] {
            135, 0, 208, 0, 212, 0, 211, 0, 221, 0, 221, 0});
            this.descriptionCaptionLabel.Size = new System.Drawing.Size(101, 15);
            this.descriptionCaptionLabel.TabIndex = 14;
            this.descriptionCaptionLabel.Text = TextDecoder.Decode(new byte[] {
            139, 0, 216, 0, 222, 0, 212, 0, 197, 0, 245, 0, 216, 0, 194, 0, 210, 0, 195, 0, 212, 0,
            193, 0, 145, 0, 216, 0, 221, 0, 223, 0, 247, 0});
            // 
            // companyCaptionLabel
            // 
            this.companyCaptionLabel.AutoSize = true;
            this.companyCaptionLabel.Location = new System.Drawing.Point(16, 154);
            this.companyCaptionLabel.Margin = new System.Windows.Forms.Padding(15, 5, 1, 0);
            this.companyCaptionLabel.Name = TextDecoder.Decode(new byte[] {
            134, 0, 208, 0, 212, 0, 211, 0, 221, 0, 221, 0});
            this.companyCaptionLabel.Size = new System.Drawing.Size(106, 15);
            this.companyCaptionLabel.TabIndex = 16;
            this.companyCaptionLabel.Text = TextDecoder.Decode(new byte[] {
            139, 0, 222, 0, 220, 0, 193, 0, 255, 0, 223, 0, 200, 0, 145, 0, 208, 0, 208, 0, 220, 0,
            212, 0, 242, 0});
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(754, 542);
            this.Controls.Add(this.mainSplitter);
            this.Font = new System.Drawing.Font(TextDecoder.Decode(new byte[] {
            248, 0, 212, 0, 145, 0, 195, 0, 200, 0, 222, 0, 216, 0, 228, 0, 252, 0}), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(TextDecoder.Decode(new byte[] {
            223, 0, 197, 0, 210, 0, 216, 0, 159, 0, 194, 0, 248, 0, 217, 0, 222, 0, 149, 0}))));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimumSize = new System.Drawing.Size(770, 580);
            this.Name = TextDecoder.Decode(new byte[] {
            220, 0, 216, 0, 222, 0, 198, 0, 195, 0, 212, 0, 247, 0, 212, 0, 195, 0, 199, 0});
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = TextDecoder.Decode(new byte[] {
            195, 0, 226, 0, 198, 0, 158, 0, 216, 0, 247, 0, 145, 0, 229, 0, 231, 0, 252, 0, 212, 0,
            247, 0, 212, 0, 245, 0});
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Shown += new System.EventHandler(this.OnFormShown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.summaryMenu.ResumeLayout(false);
            this.introMenu.ResumeLayout(false);
            this.pageMenu.ResumeLayout(false);
            this.detailMenu.ResumeLayout(false);
            this.meritMenu.ResumeLayout(false);
            this.optionsMenu.ResumeLayout(false);
            this.footerMenu.ResumeLayout(false);
            this.mainSplitter.Panel1.ResumeLayout(false);
            this.mainSplitter.Panel2.ResumeLayout(false);
            this.mainSplitter.Panel2.PerformLayout();
            this.mainSplitter.ResumeLayout(false);
            this.viewPanel.ResumeLayout(false);
            this.checkPanel.ResumeLayout(false);
            this.checkPanel.PerformLayout();
            this.buttonSplitter.Panel1.ResumeLayout(false);
            this.buttonSplitter.Panel2.ResumeLayout(false);
            this.buttonSplitter.ResumeLayout(false);
            this.optionsPanel.ResumeLayout(false);
            this.optionsPanel.PerformLayout();
            this.toolbarPanel.ResumeLayout(false);
            this.archPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip summaryMenu;
        private System.Windows.Forms.ToolStripMenuItem settingsMenuItem;
        private System.Windows.Forms.ContextMenuStrip introMenu;
        private System.Windows.Forms.ToolStripMenuItem preferredHandlersMenuItem;
        private System.Windows.Forms.ToolStripSeparator introSeparator;
        private System.Windows.Forms.ToolStripMenuItem autoStartMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moreMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openFolderMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearDataMenuItem;
        private System.Windows.Forms.ToolStripMenuItem versionMenuItem;
        private System.Windows.Forms.ContextMenuStrip pageMenu;
        private System.Windows.Forms.ToolStripMenuItem copySelectedItem;
        private System.Windows.Forms.ToolStripMenuItem copyAllItem;
        private System.Windows.Forms.ToolTip toolTips;
        private System.Windows.Forms.OpenFileDialog fileDialog;
        private System.Windows.Forms.ContextMenuStrip detailMenu;
        private System.Windows.Forms.ToolStripMenuItem forumMenuItem;
        private System.Windows.Forms.ToolStripMenuItem siteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mirrorMenuItem;
        private System.Windows.Forms.ContextMenuStrip meritMenu;
        private System.Windows.Forms.ToolStripMenuItem editMeritMenuItem;
        private System.Windows.Forms.ToolStripSeparator meritSeparator;
        private System.Windows.Forms.ToolStripMenuItem meritPresetMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem meritPresetMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem meritPresetMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem meritPresetMenuItem4;
        private System.Windows.Forms.ContextMenuStrip optionsMenu;
        private System.Windows.Forms.ToolStripMenuItem optionsMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem optionsMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem optionsMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem optionsMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem checkUpdateMenuItem;
        private System.Windows.Forms.ToolStripSeparator optionsSeparator;
        private System.Windows.Forms.ToolStripMenuItem optionsCopyMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem optionsCopyMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem checkUpdateCopyMenuItem;
        private System.Windows.Forms.ContextMenuStrip footerMenu;
        private System.Windows.Forms.ToolStripMenuItem unregisterMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reregisterMenuItem;
        private CursorSplitContainer mainSplitter;
        private System.Windows.Forms.ListView measureList;
        private System.Windows.Forms.ColumnHeader measureKeyColumn;
        private System.Windows.Forms.ColumnHeader measureValueColumn;
        private System.Windows.Forms.ListView primaryList;
        private System.Windows.Forms.ColumnHeader primaryKeyColumn;
        private System.Windows.Forms.ColumnHeader primaryValueColumn;
        private System.Windows.Forms.Panel viewPanel;
        private System.Windows.Forms.RadioButton flatViewRadio;
        private System.Windows.Forms.RadioButton groupedViewRadio;
        private System.Windows.Forms.Panel checkPanel;
        private System.Windows.Forms.CheckBox autoSizeCheckBox;
        private System.Windows.Forms.CheckBox groupCheck;
        private System.Windows.Forms.SplitContainer buttonSplitter;
        private System.Windows.Forms.Button registerButton;
        private System.Windows.Forms.Button unregisterButton;
        private System.Windows.Forms.Label footerLabel;
        private System.Windows.Forms.Label footerCaptionLabel;
        private System.Windows.Forms.Button applyMeritButton;
        private System.Windows.Forms.TextBox inputBox;
        private System.Windows.Forms.Panel optionsPanel;
        private System.Windows.Forms.CheckBox option5Check;
        private System.Windows.Forms.CheckBox option4Check;
        private System.Windows.Forms.CheckBox secondaryFlagCheck;
        private System.Windows.Forms.CheckBox primaryFlagCheck;
        private DropDownArrowButton slidePopup;
        private System.Windows.Forms.Label meritLabel;
        private EllipsisLabel filePathBox;
        private DropDownArrowButton topArrowButton;
        private System.Windows.Forms.Label optionsValueLabel;
        private System.Windows.Forms.Label optionsCaptionLabel;
        private System.Windows.Forms.ListView componentsListView;
        private System.Windows.Forms.ColumnHeader componentsNameColumn;
        private System.Windows.Forms.ColumnHeader componentsValueColumn;
        private System.Windows.Forms.ColumnHeader componentsExtraColumn;
        private System.Windows.Forms.Label componentsCaptionLabel;
        private System.Windows.Forms.Label hiddenFocusLabel;
        private System.Windows.Forms.Label productNameLabel;
        private System.Windows.Forms.Panel toolbarPanel;
        private DropDownArrowButton noticePopup;
        private System.Windows.Forms.Button openFolderButton;
        private DropDownArrowButton warningPopup;
        private System.Windows.Forms.Panel archPanel;
        private System.Windows.Forms.Label dividerLabel;
        private System.Windows.Forms.RadioButton radioArch64;
        private System.Windows.Forms.RadioButton bit32Radio;
        private System.Windows.Forms.Label companyNameLabel;
        private System.Windows.Forms.Label descriptionLabel;
        private System.Windows.Forms.Label versionLabel;
        private System.Windows.Forms.Label targetCaptionLabel;
        private System.Windows.Forms.Label meritCaptionLabel;
        private System.Windows.Forms.Label TargetLabel;
        private System.Windows.Forms.Label filePathCaptionLabel;
        private System.Windows.Forms.Label versionCaptionLabel;
        private System.Windows.Forms.Label productCaptionLabel;
        private System.Windows.Forms.Label descriptionCaptionLabel;
        private System.Windows.Forms.Label companyCaptionLabel;

    }
}
