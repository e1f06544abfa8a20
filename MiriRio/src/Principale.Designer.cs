using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Net.Sockets;

namespace MiriRio {
    partial class Principale {
        /// <summary>
        /// Requerito dalla finestra di progettazione
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore vero se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Principale));
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadSessionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveSessionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.loadComparisonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeComparisonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.quitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analisysToolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lapAnalisysToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gapAnalisysToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.sectorsAnalisysToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.racePredictionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.raceRankingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wECQualifyingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statisticsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.positionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lapListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gapListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.followCarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stintResumeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pitStopsResumeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bestsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.projFinalRankingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.passingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.trackMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ballToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.liveTVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.accelerationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scenarioItem = new System.Windows.Forms.ToolStripMenuItem();
            this.layoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveWorksheetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAllWorksheetsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeWorksheetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.alwaysSaveOnClosingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enableWECQualifyModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enableQualifyModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enablePitBoardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.averageSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.raceAVGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.movingAVGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.movingAVGTextBox1 = new System.Windows.Forms.ToolStripTextBox();
            this.customAVGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.customAVGTextBox1 = new System.Windows.Forms.ToolStripTextBox();
            this.connectionSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.raceSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.pitAlertAutoPopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hideToolbarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showLedboardStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chainGraphsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.utilityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buildReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.drivePitBoardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.trackEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.liveStreamingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeColorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.replayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startReplayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fForwardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopReplayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.windowStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tileHorizontallyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tileVerticallyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tileTestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.fastestLapToolStripMenuItem = new System.Windows.Forms.ToolStripTextBox();
            this.MainToolbar = new System.Windows.Forms.ToolStrip();
            this.MapButton = new System.Windows.Forms.ToolStripButton();
            this.pallaButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.scenarioTable = new System.Windows.Forms.ToolStripButton();
            this.RaceRankingButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.StatisticsButton = new System.Windows.Forms.ToolStripButton();
            this.LapListButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.GapListButton = new System.Windows.Forms.ToolStripButton();
            this.positionButton = new System.Windows.Forms.ToolStripButton();
            this.bestButton = new System.Windows.Forms.ToolStripButton();
            this.pitStopsButton = new System.Windows.Forms.ToolStripButton();
            this.StintsResumeButton = new System.Windows.Forms.ToolStripButton();
            this.FinalRankingButton = new System.Windows.Forms.ToolStripButton();
            this.passingsToolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.percentAnalisysToolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.LapAnalisysButton = new System.Windows.Forms.ToolStripButton();
            this.SectorsAnalisys = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.GapAnalisysButton = new System.Windows.Forms.ToolStripButton();
            this.Start = new System.Windows.Forms.ToolStripButton();
            this.racePredButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.videoToolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.accelerationsButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.MessageComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripTextBox1 = new System.Windows.Forms.ToolStripTextBox();
            this.MainStatusStrip = new System.Windows.Forms.StatusStrip();
            this.totLapsLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.conditionLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.timeLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripDropDownButton2 = new System.Windows.Forms.ToolStripDropDownButton();
            this.AVGStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.LedboardEnabledLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.LedBoardStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.ProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.timerMessage = new System.Windows.Forms.Timer(this.components);
            this.timerTabellaOpen = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.timerReplay = new System.Windows.Forms.Timer(this.components);
            this.MainMenu.SuspendLayout();
            this.MainToolbar.SuspendLayout();
            this.MainStatusStrip.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainMenu
            // 
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.analisysToolsToolStripMenuItem,
            this.layoutToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.utilityToolStripMenuItem,
            this.replayToolStripMenuItem,
            this.windowStripMenuItem1,
            this.toolStripMenuItem1,
            this.fastestLapToolStripMenuItem});
            this.MainMenu.Location = new System.Drawing.Point(0, 0);
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.Size = new System.Drawing.Size(1189, 24);
            this.MainMenu.TabIndex = 1;
            this.MainMenu.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadSessionToolStripMenuItem,
            this.saveSessionToolStripMenuItem,
            this.toolStripSeparator5,
            this.loadComparisonToolStripMenuItem,
            this.closeComparisonToolStripMenuItem,
            this.toolStripSeparator8,
            this.quitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // loadSessionToolStripMenuItem
            // 
            this.loadSessionToolStripMenuItem.Image = global::MiriRio.Properties.Resources.OpenPL;
            this.loadSessionToolStripMenuItem.Name = "loadSessionToolStripMenuItem";
            this.loadSessionToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.loadSessionToolStripMenuItem.Text = "Load Session";
            this.loadSessionToolStripMenuItem.Click += new System.EventHandler(this.loadSessionToolStripMenuItem_Click);
            // 
            // saveSessionToolStripMenuItem
            // 
            this.saveSessionToolStripMenuItem.Image = global::MiriRio.Properties.Resources.SaveHL;
            this.saveSessionToolStripMenuItem.Name = "saveSessionToolStripMenuItem";
            this.saveSessionToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.saveSessionToolStripMenuItem.Text = "Save Session";
            this.saveSessionToolStripMenuItem.Click += new System.EventHandler(this.saveSessionToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(168, 6);
            // 
            // loadComparisonToolStripMenuItem
            // 
            this.loadComparisonToolStripMenuItem.Name = "loadComparisonToolStripMenuItem";
            this.loadComparisonToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.loadComparisonToolStripMenuItem.Text = "Load Comparison";
            this.loadComparisonToolStripMenuItem.Click += new System.EventHandler(this.loadComparisonToolStripMenuItem_Click);
            // 
            // closeComparisonToolStripMenuItem
            // 
            this.closeComparisonToolStripMenuItem.Name = "closeComparisonToolStripMenuItem";
            this.closeComparisonToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.closeComparisonToolStripMenuItem.Text = "Close Comparison";
            this.closeComparisonToolStripMenuItem.Click += new System.EventHandler(this.closeComparisonToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(168, 6);
            // 
            // quitToolStripMenuItem
            // 
            this.quitToolStripMenuItem.Image = global::MiriRio.Properties.Resources._305_Close_24x24_72;
            this.quitToolStripMenuItem.Name = "quitToolStripMenuItem";
            this.quitToolStripMenuItem.ShortcutKeyDisplayString = "Alt+F4";
            this.quitToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.quitToolStripMenuItem.Text = "Quit";
            this.quitToolStripMenuItem.Click += new System.EventHandler(this.quitToolStripMenuItem_Click);
            // 
            // analisysToolsToolStripMenuItem
            // 
            this.analisysToolsToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.analisysToolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lapAnalisysToolStripMenuItem,
            this.gapAnalisysToolStripMenuItem,
            this.toolStripMenuItem2,
            this.sectorsAnalisysToolStripMenuItem,
            this.racePredictionToolStripMenuItem,
            this.raceRankingToolStripMenuItem,
            this.wECQualifyingToolStripMenuItem,
            this.statisticsToolStripMenuItem,
            this.toolStripMenuItem3,
            this.positionsToolStripMenuItem,
            this.lapListToolStripMenuItem,
            this.gapListToolStripMenuItem,
            this.followCarToolStripMenuItem,
            this.stintResumeToolStripMenuItem,
            this.pitStopsResumeToolStripMenuItem,
            this.bestsToolStripMenuItem,
            this.projFinalRankingToolStripMenuItem,
            this.passingsToolStripMenuItem,
            this.trackMapToolStripMenuItem,
            this.ballToolStripMenuItem,
            this.liveTVToolStripMenuItem,
            this.accelerationsToolStripMenuItem,
            this.scenarioItem});
            this.analisysToolsToolStripMenuItem.Name = "analisysToolsToolStripMenuItem";
            this.analisysToolsToolStripMenuItem.ShowShortcutKeys = false;
            this.analisysToolsToolStripMenuItem.Size = new System.Drawing.Size(94, 20);
            this.analisysToolsToolStripMenuItem.Text = "Analisys Tools";
            // 
            // lapAnalisysToolStripMenuItem
            // 
            this.lapAnalisysToolStripMenuItem.Name = "lapAnalisysToolStripMenuItem";
            this.lapAnalisysToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.lapAnalisysToolStripMenuItem.Text = "Lap Analisys";
            this.lapAnalisysToolStripMenuItem.Click += new System.EventHandler(this.lapAnalisysToolStripMenuItem_Click);
            // 
            // gapAnalisysToolStripMenuItem
            // 
            this.gapAnalisysToolStripMenuItem.Name = "gapAnalisysToolStripMenuItem";
            this.gapAnalisysToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.gapAnalisysToolStripMenuItem.Text = "Gap Analisys";
            this.gapAnalisysToolStripMenuItem.Click += new System.EventHandler(this.gapAnalisysToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(197, 22);
            this.toolStripMenuItem2.Text = "Laptime vs Overtakings";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // sectorsAnalisysToolStripMenuItem
            // 
            this.sectorsAnalisysToolStripMenuItem.Name = "sectorsAnalisysToolStripMenuItem";
            this.sectorsAnalisysToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.sectorsAnalisysToolStripMenuItem.Text = "Sectors Analisys";
            this.sectorsAnalisysToolStripMenuItem.Click += new System.EventHandler(this.sectorsAnalisysToolStripMenuItem_Click);
            // 
            // racePredictionToolStripMenuItem
            // 
            this.racePredictionToolStripMenuItem.Name = "racePredictionToolStripMenuItem";
            this.racePredictionToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.racePredictionToolStripMenuItem.Text = "Race Prediction";
            this.racePredictionToolStripMenuItem.Click += new System.EventHandler(this.racePredictionToolStripMenuItem_Click);
            // 
            // raceRankingToolStripMenuItem
            // 
            this.raceRankingToolStripMenuItem.Name = "raceRankingToolStripMenuItem";
            this.raceRankingToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.raceRankingToolStripMenuItem.Text = "Race Ranking";
            this.raceRankingToolStripMenuItem.Click += new System.EventHandler(this.raceRankingToolStripMenuItem_Click);
            // 
            // wECQualifyingToolStripMenuItem
            // 
            this.wECQualifyingToolStripMenuItem.Name = "wECQualifyingToolStripMenuItem";
            this.wECQualifyingToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.wECQualifyingToolStripMenuItem.Text = "WEC Qualifying";
            this.wECQualifyingToolStripMenuItem.Click += new System.EventHandler(this.wECQualifyingToolStripMenuItem_Click);
            // 
            // statisticsToolStripMenuItem
            // 
            this.statisticsToolStripMenuItem.Name = "statisticsToolStripMenuItem";
            this.statisticsToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.statisticsToolStripMenuItem.Text = "Statistics";
            this.statisticsToolStripMenuItem.Click += new System.EventHandler(this.statisticsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(197, 22);
            this.toolStripMenuItem3.Text = "Percent Analisys";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // positionsToolStripMenuItem
            // 
            this.positionsToolStripMenuItem.Name = "positionsToolStripMenuItem";
            this.positionsToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.positionsToolStripMenuItem.Text = "Positions";
            this.positionsToolStripMenuItem.Click += new System.EventHandler(this.positionsToolStripMenuItem_Click);
            // 
            // lapListToolStripMenuItem
            // 
            this.lapListToolStripMenuItem.Name = "lapListToolStripMenuItem";
            this.lapListToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.lapListToolStripMenuItem.Text = "Lap List";
            this.lapListToolStripMenuItem.Click += new System.EventHandler(this.lapListToolStripMenuItem_Click);
            // 
            // gapListToolStripMenuItem
            // 
            this.gapListToolStripMenuItem.Name = "gapListToolStripMenuItem";
            this.gapListToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.gapListToolStripMenuItem.Text = "Gap List";
            this.gapListToolStripMenuItem.Click += new System.EventHandler(this.gapListToolStripMenuItem_Click);
            // 
            // followCarToolStripMenuItem
            // 
            this.followCarToolStripMenuItem.Name = "followCarToolStripMenuItem";
            this.followCarToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.followCarToolStripMenuItem.Text = "Follow Car";
            this.followCarToolStripMenuItem.Click += new System.EventHandler(this.followCarToolStripMenuItem_Click);
            // 
            // stintResumeToolStripMenuItem
            // 
            this.stintResumeToolStripMenuItem.Name = "stintResumeToolStripMenuItem";
            this.stintResumeToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.stintResumeToolStripMenuItem.Text = "Stints Resume";
            this.stintResumeToolStripMenuItem.Click += new System.EventHandler(this.stintResumeToolStripMenuItem_Click);
            // 
            // pitStopsResumeToolStripMenuItem
            // 
            this.pitStopsResumeToolStripMenuItem.Name = "pitStopsResumeToolStripMenuItem";
            this.pitStopsResumeToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.pitStopsResumeToolStripMenuItem.Text = "Pit Stops Resume";
            this.pitStopsResumeToolStripMenuItem.Click += new System.EventHandler(this.pitStopsResumeToolStripMenuItem_Click);
            // 
            // bestsToolStripMenuItem
            // 
            this.bestsToolStripMenuItem.Name = "bestsToolStripMenuItem";
            this.bestsToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.bestsToolStripMenuItem.Text = "Bests";
            this.bestsToolStripMenuItem.Click += new System.EventHandler(this.bestsToolStripMenuItem_Click);
            // 
            // projFinalRankingToolStripMenuItem
            // 
            this.projFinalRankingToolStripMenuItem.Name = "projFinalRankingToolStripMenuItem";
            this.projFinalRankingToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.projFinalRankingToolStripMenuItem.Text = "Proj. Final Ranking";
            this.projFinalRankingToolStripMenuItem.Click += new System.EventHandler(this.projFinalRankingToolStripMenuItem_Click);
            // 
            // passingsToolStripMenuItem
            // 
            this.passingsToolStripMenuItem.Name = "passingsToolStripMenuItem";
            this.passingsToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.passingsToolStripMenuItem.Text = "Passings";
            this.passingsToolStripMenuItem.Click += new System.EventHandler(this.passingsToolStripMenuItem_Click);
            // 
            // trackMapToolStripMenuItem
            // 
            this.trackMapToolStripMenuItem.Name = "trackMapToolStripMenuItem";
            this.trackMapToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.trackMapToolStripMenuItem.Text = "Track Map";
            this.trackMapToolStripMenuItem.Click += new System.EventHandler(this.trackMapToolStripMenuItem_Click);
            // 
            // ballToolStripMenuItem
            // 
            this.ballToolStripMenuItem.Name = "ballToolStripMenuItem";
            this.ballToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.ballToolStripMenuItem.Text = "Ball";
            this.ballToolStripMenuItem.Click += new System.EventHandler(this.ballToolStripMenuItem_Click);
            // 
            // liveTVToolStripMenuItem
            // 
            this.liveTVToolStripMenuItem.Name = "liveTVToolStripMenuItem";
            this.liveTVToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.liveTVToolStripMenuItem.Text = "Live TV";
            this.liveTVToolStripMenuItem.Click += new System.EventHandler(this.liveTVToolStripMenuItem_Click);
            // 
            // accelerationsToolStripMenuItem
            // 
            this.accelerationsToolStripMenuItem.Name = "accelerationsToolStripMenuItem";
            this.accelerationsToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.accelerationsToolStripMenuItem.Text = "Accelerations";
            this.accelerationsToolStripMenuItem.Click += new System.EventHandler(this.accelerationsToolStripMenuItem_Click);
            // 
            // scenarioItem
            // 
            this.scenarioItem.Name = "scenarioItem";
            this.scenarioItem.Size = new System.Drawing.Size(197, 22);
            this.scenarioItem.Text = "Show Scenario";
            this.scenarioItem.Click += new System.EventHandler(this.scenarioItem_Click);
            // 
            // layoutToolStripMenuItem
            // 
            this.layoutToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aToolStripMenuItem,
            this.saveWorksheetToolStripMenuItem,
            this.saveAllWorksheetsToolStripMenuItem,
            this.removeWorksheetToolStripMenuItem,
            this.toolStripSeparator4,
            this.alwaysSaveOnClosingToolStripMenuItem});
            this.layoutToolStripMenuItem.Name = "layoutToolStripMenuItem";
            this.layoutToolStripMenuItem.Size = new System.Drawing.Size(55, 20);
            this.layoutToolStripMenuItem.Text = "Layout";
            // 
            // aToolStripMenuItem
            // 
            this.aToolStripMenuItem.Image = global::MiriRio.Properties.Resources._1354705192_tab_new_bg;
            this.aToolStripMenuItem.Name = "aToolStripMenuItem";
            this.aToolStripMenuItem.ShortcutKeyDisplayString = "CTRL+Plus";
            this.aToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton)
                        | System.Windows.Forms.Keys.Back)
                        | System.Windows.Forms.Keys.ShiftKey)
                        | System.Windows.Forms.Keys.Space)
                        | System.Windows.Forms.Keys.F17)
                        | System.Windows.Forms.Keys.Control)));
            this.aToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.aToolStripMenuItem.Text = "Add Worksheet";
            this.aToolStripMenuItem.Click += new System.EventHandler(this.addWorksheetToolStripMenuItem_Click);
            // 
            // saveWorksheetToolStripMenuItem
            // 
            this.saveWorksheetToolStripMenuItem.Image = global::MiriRio.Properties.Resources.SaveHL;
            this.saveWorksheetToolStripMenuItem.Name = "saveWorksheetToolStripMenuItem";
            this.saveWorksheetToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+S";
            this.saveWorksheetToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.saveWorksheetToolStripMenuItem.Text = "Save Worksheet";
            this.saveWorksheetToolStripMenuItem.Click += new System.EventHandler(this.saveWorksheetToolStripMenuItem_Click);
            // 
            // saveAllWorksheetsToolStripMenuItem
            // 
            this.saveAllWorksheetsToolStripMenuItem.Image = global::MiriRio.Properties.Resources.SaveAllHS;
            this.saveAllWorksheetsToolStripMenuItem.Name = "saveAllWorksheetsToolStripMenuItem";
            this.saveAllWorksheetsToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+A";
            this.saveAllWorksheetsToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.saveAllWorksheetsToolStripMenuItem.Text = "Save All Worksheets";
            this.saveAllWorksheetsToolStripMenuItem.Click += new System.EventHandler(this.saveAllWorksheetsToolStripMenuItem_Click);
            // 
            // removeWorksheetToolStripMenuItem
            // 
            this.removeWorksheetToolStripMenuItem.Image = global::MiriRio.Properties.Resources._1354705380_tab_remove_other;
            this.removeWorksheetToolStripMenuItem.Name = "removeWorksheetToolStripMenuItem";
            this.removeWorksheetToolStripMenuItem.ShortcutKeyDisplayString = "CTRL+Minus";
            this.removeWorksheetToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton)
                        | System.Windows.Forms.Keys.Back)
                        | System.Windows.Forms.Keys.ShiftKey)
                        | System.Windows.Forms.Keys.Space)
                        | System.Windows.Forms.Keys.F17)
                        | System.Windows.Forms.Keys.Control)));
            this.removeWorksheetToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.removeWorksheetToolStripMenuItem.Text = "Remove Worksheet";
            this.removeWorksheetToolStripMenuItem.Click += new System.EventHandler(this.removeWorksheetToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(249, 6);
            // 
            // alwaysSaveOnClosingToolStripMenuItem
            // 
            this.alwaysSaveOnClosingToolStripMenuItem.CheckOnClick = true;
            this.alwaysSaveOnClosingToolStripMenuItem.Name = "alwaysSaveOnClosingToolStripMenuItem";
            this.alwaysSaveOnClosingToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.alwaysSaveOnClosingToolStripMenuItem.Text = "Always Save On Closing";
            this.alwaysSaveOnClosingToolStripMenuItem.Click += new System.EventHandler(this.alwaysSaveOnClosingToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.enableWECQualifyModeToolStripMenuItem,
            this.enableQualifyModeToolStripMenuItem,
            this.enablePitBoardToolStripMenuItem,
            this.toolStripSeparator2,
            this.averageSettingsToolStripMenuItem,
            this.connectionSettingsToolStripMenuItem,
            this.raceSettingsToolStripMenuItem,
            this.toolStripSeparator3,
            this.pitAlertAutoPopToolStripMenuItem,
            this.hideToolbarToolStripMenuItem,
            this.showLedboardStatusToolStripMenuItem,
            this.chainGraphsToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.settingsToolStripMenuItem.Text = "Settings";
            // 
            // enableWECQualifyModeToolStripMenuItem
            // 
            this.enableWECQualifyModeToolStripMenuItem.CheckOnClick = true;
            this.enableWECQualifyModeToolStripMenuItem.Name = "enableWECQualifyModeToolStripMenuItem";
            this.enableWECQualifyModeToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.W | System.Windows.Forms.Keys.Control)));
            this.enableWECQualifyModeToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.enableWECQualifyModeToolStripMenuItem.Text = "Enable WEC Qualify Mode";
            this.enableWECQualifyModeToolStripMenuItem.Click += new System.EventHandler(this.enableWECQualifyModeToolStripMenuItem_Click);
            // 
            // enableQualifyModeToolStripMenuItem
            // 
            this.enableQualifyModeToolStripMenuItem.CheckOnClick = true;
            this.enableQualifyModeToolStripMenuItem.Name = "enableQualifyModeToolStripMenuItem";
            this.enableQualifyModeToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Q | System.Windows.Forms.Keys.Control)));
            this.enableQualifyModeToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.enableQualifyModeToolStripMenuItem.Text = "Enable Free Practice Mode";
            this.enableQualifyModeToolStripMenuItem.Click += new System.EventHandler(this.enableQualifyModeToolStripMenuItem_Click);
            // 
            // enablePitBoardToolStripMenuItem
            // 
            this.enablePitBoardToolStripMenuItem.CheckOnClick = true;
            this.enablePitBoardToolStripMenuItem.Name = "enablePitBoardToolStripMenuItem";
            this.enablePitBoardToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.enablePitBoardToolStripMenuItem.Text = "Enable Pit Board Auto Mode";
            this.enablePitBoardToolStripMenuItem.Click += new System.EventHandler(this.enablePitBoardToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(263, 6);
            // 
            // averageSettingsToolStripMenuItem
            // 
            this.averageSettingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.raceAVGToolStripMenuItem,
            this.movingAVGToolStripMenuItem,
            this.customAVGToolStripMenuItem});
            this.averageSettingsToolStripMenuItem.Image = global::MiriRio.Properties.Resources.averageIcon;
            this.averageSettingsToolStripMenuItem.Name = "averageSettingsToolStripMenuItem";
            this.averageSettingsToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.averageSettingsToolStripMenuItem.Text = "Average Settings";
            // 
            // raceAVGToolStripMenuItem
            // 
            this.raceAVGToolStripMenuItem.Checked = true;
            this.raceAVGToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.raceAVGToolStripMenuItem.Name = "raceAVGToolStripMenuItem";
            this.raceAVGToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.raceAVGToolStripMenuItem.Text = "Race AVG";
            this.raceAVGToolStripMenuItem.Click += new System.EventHandler(this.raceAVGToolStripMenuItem_Click);
            // 
            // movingAVGToolStripMenuItem
            // 
            this.movingAVGToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.movingAVGTextBox1});
            this.movingAVGToolStripMenuItem.Name = "movingAVGToolStripMenuItem";
            this.movingAVGToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.movingAVGToolStripMenuItem.Text = "Moving AVG";
            this.movingAVGToolStripMenuItem.Click += new System.EventHandler(this.movingAVGToolStripMenuItem_Click);
            // 
            // movingAVGTextBox1
            // 
            this.movingAVGTextBox1.Name = "movingAVGTextBox1";
            this.movingAVGTextBox1.Size = new System.Drawing.Size(100, 23);
            this.movingAVGTextBox1.Text = "5";
            this.movingAVGTextBox1.ToolTipText = "Laps Span";
            this.movingAVGTextBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.movingAVGTextBox1_KeyDown);
            // 
            // customAVGToolStripMenuItem
            // 
            this.customAVGToolStripMenuItem.CheckOnClick = true;
            this.customAVGToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.customAVGTextBox1});
            this.customAVGToolStripMenuItem.Enabled = false;
            this.customAVGToolStripMenuItem.Name = "customAVGToolStripMenuItem";
            this.customAVGToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.customAVGToolStripMenuItem.Text = "Custom AVG";
            this.customAVGToolStripMenuItem.Click += new System.EventHandler(this.customAVGToolStripMenuItem_Click);
            // 
            // customAVGTextBox1
            // 
            this.customAVGTextBox1.Name = "customAVGTextBox1";
            this.customAVGTextBox1.Size = new System.Drawing.Size(100, 23);
            this.customAVGTextBox1.Text = "0.0";
            this.customAVGTextBox1.ToolTipText = "AVG time in seconds";
            // 
            // connectionSettingsToolStripMenuItem
            // 
            this.connectionSettingsToolStripMenuItem.Image = global::MiriRio.Properties.Resources._1354706090_network_wired;
            this.connectionSettingsToolStripMenuItem.Name = "connectionSettingsToolStripMenuItem";
            this.connectionSettingsToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.connectionSettingsToolStripMenuItem.Text = "Connection Settings";
            this.connectionSettingsToolStripMenuItem.Click += new System.EventHandler(this.connectionSettingsToolStripMenuItem_Click);
            // 
            // raceSettingsToolStripMenuItem
            // 
            this.raceSettingsToolStripMenuItem.Image = global::MiriRio.Properties.Resources._1357662386_performance_systeme_racecar_car_icon;
            this.raceSettingsToolStripMenuItem.Name = "raceSettingsToolStripMenuItem";
            this.raceSettingsToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.raceSettingsToolStripMenuItem.Text = "Race Settings";
            this.raceSettingsToolStripMenuItem.Click += new System.EventHandler(this.raceSettingsToolStripMenuItem_Click_1);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(263, 6);
            // 
            // pitAlertAutoPopToolStripMenuItem
            // 
            this.pitAlertAutoPopToolStripMenuItem.Checked = true;
            this.pitAlertAutoPopToolStripMenuItem.CheckOnClick = true;
            this.pitAlertAutoPopToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.pitAlertAutoPopToolStripMenuItem.Name = "pitAlertAutoPopToolStripMenuItem";
            this.pitAlertAutoPopToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control)));
            this.pitAlertAutoPopToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.pitAlertAutoPopToolStripMenuItem.Text = "Pit Alert AutoPop";
            this.pitAlertAutoPopToolStripMenuItem.Click += new System.EventHandler(this.pitAlertAutoPopToolStripMenuItem_Click);
            // 
            // hideToolbarToolStripMenuItem
            // 
            this.hideToolbarToolStripMenuItem.Checked = true;
            this.hideToolbarToolStripMenuItem.CheckOnClick = true;
            this.hideToolbarToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.hideToolbarToolStripMenuItem.Name = "hideToolbarToolStripMenuItem";
            this.hideToolbarToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Control)));
            this.hideToolbarToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.hideToolbarToolStripMenuItem.Text = "Show Toolbar";
            this.hideToolbarToolStripMenuItem.Click += new System.EventHandler(this.hideToolbarToolStripMenuItem_Click);
            // 
            // showLedboardStatusToolStripMenuItem
            // 
            this.showLedboardStatusToolStripMenuItem.CheckOnClick = true;
            this.showLedboardStatusToolStripMenuItem.Name = "showLedboardStatusToolStripMenuItem";
            this.showLedboardStatusToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.B | System.Windows.Forms.Keys.Control)));
            this.showLedboardStatusToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.showLedboardStatusToolStripMenuItem.Text = "Show Ledboard Status";
            this.showLedboardStatusToolStripMenuItem.CheckedChanged += new System.EventHandler(this.showLedboardStatusToolStripMenuItem_CheckedChanged);
            // 
            // chainGraphsToolStripMenuItem
            // 
            this.chainGraphsToolStripMenuItem.CheckOnClick = true;
            this.chainGraphsToolStripMenuItem.Name = "chainGraphsToolStripMenuItem";
            this.chainGraphsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.L | System.Windows.Forms.Keys.Control)));
            this.chainGraphsToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.chainGraphsToolStripMenuItem.Text = "Link Graphs in Worksheet";
            this.chainGraphsToolStripMenuItem.Click += new System.EventHandler(this.chainGraphsToolStripMenuItem_Click);
            // 
            // utilityToolStripMenuItem
            // 
            this.utilityToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buildReportToolStripMenuItem,
            this.chatToolStripMenuItem,
            this.drivePitBoardToolStripMenuItem,
            this.trackEditorToolStripMenuItem,
            this.liveStreamingToolStripMenuItem,
            this.changeColorsToolStripMenuItem});
            this.utilityToolStripMenuItem.Name = "utilityToolStripMenuItem";
            this.utilityToolStripMenuItem.Size = new System.Drawing.Size(50, 20);
            this.utilityToolStripMenuItem.Text = "Utility";
            // 
            // buildReportToolStripMenuItem
            // 
            this.buildReportToolStripMenuItem.Image = global::MiriRio.Properties.Resources.Excel_32_d;
            this.buildReportToolStripMenuItem.Name = "buildReportToolStripMenuItem";
            this.buildReportToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.buildReportToolStripMenuItem.Text = "Build Report";
            this.buildReportToolStripMenuItem.Click += new System.EventHandler(this.buildReportToolStripMenuItem_Click_1);
            // 
            // chatToolStripMenuItem
            // 
            this.chatToolStripMenuItem.Image = global::MiriRio.Properties.Resources.Chat_Icon_16;
            this.chatToolStripMenuItem.Name = "chatToolStripMenuItem";
            this.chatToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.chatToolStripMenuItem.Text = "Chat";
            this.chatToolStripMenuItem.Click += new System.EventHandler(this.chatToolStripMenuItem_Click);
            // 
            // drivePitBoardToolStripMenuItem
            // 
            this.drivePitBoardToolStripMenuItem.CheckOnClick = true;
            this.drivePitBoardToolStripMenuItem.Name = "drivePitBoardToolStripMenuItem";
            this.drivePitBoardToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.drivePitBoardToolStripMenuItem.Text = "Pit Board Manual Mode";
            this.drivePitBoardToolStripMenuItem.Click += new System.EventHandler(this.drivePitBoardToolStripMenuItem_Click);
            // 
            // trackEditorToolStripMenuItem
            // 
            this.trackEditorToolStripMenuItem.Name = "trackEditorToolStripMenuItem";
            this.trackEditorToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.trackEditorToolStripMenuItem.Text = "Track Editor";
            this.trackEditorToolStripMenuItem.Click += new System.EventHandler(this.trackEditorToolStripMenuItem_Click);
            // 
            // liveStreamingToolStripMenuItem
            // 
            this.liveStreamingToolStripMenuItem.Image = global::MiriRio.Properties.Resources.Treetog_I_Videos;
            this.liveStreamingToolStripMenuItem.Name = "liveStreamingToolStripMenuItem";
            this.liveStreamingToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.liveStreamingToolStripMenuItem.Text = "Live Streaming";
            this.liveStreamingToolStripMenuItem.Click += new System.EventHandler(this.liveStreamingToolStripMenuItem_Click);
            // 
            // changeColorsToolStripMenuItem
            // 
            this.changeColorsToolStripMenuItem.Image = global::MiriRio.Properties.Resources.swapColors1;
            this.changeColorsToolStripMenuItem.Name = "changeColorsToolStripMenuItem";
            this.changeColorsToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.changeColorsToolStripMenuItem.Text = "Invert Colors";
            this.changeColorsToolStripMenuItem.Click += new System.EventHandler(this.changeColorsToolStripMenuItem_Click);
            // 
            // replayToolStripMenuItem
            // 
            this.replayToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startReplayToolStripMenuItem,
            this.fForwardToolStripMenuItem,
            this.stopReplayToolStripMenuItem});
            this.replayToolStripMenuItem.Name = "replayToolStripMenuItem";
            this.replayToolStripMenuItem.Size = new System.Drawing.Size(54, 20);
            this.replayToolStripMenuItem.Text = "Replay";
            // 
            // startReplayToolStripMenuItem
            // 
            this.startReplayToolStripMenuItem.Image = global::MiriRio.Properties.Resources.Play_icon;
            this.startReplayToolStripMenuItem.Name = "startReplayToolStripMenuItem";
            this.startReplayToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.startReplayToolStripMenuItem.Text = "Start Replay";
            this.startReplayToolStripMenuItem.Click += new System.EventHandler(this.startReplayToolStripMenuItem_Click);
            // 
            // fForwardToolStripMenuItem
            // 
            this.fForwardToolStripMenuItem.Image = global::MiriRio.Properties.Resources.Button_Fast_Forward_icon;
            this.fForwardToolStripMenuItem.Name = "fForwardToolStripMenuItem";
            this.fForwardToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F | System.Windows.Forms.Keys.Control)));
            this.fForwardToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.fForwardToolStripMenuItem.Text = "F.Forward (x1)";
            this.fForwardToolStripMenuItem.Click += new System.EventHandler(this.fForwardToolStripMenuItem_Click);
            // 
            // stopReplayToolStripMenuItem
            // 
            this.stopReplayToolStripMenuItem.Image = global::MiriRio.Properties.Resources.Button_Stop_icon;
            this.stopReplayToolStripMenuItem.Name = "stopReplayToolStripMenuItem";
            this.stopReplayToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.stopReplayToolStripMenuItem.Text = "Stop Replay";
            this.stopReplayToolStripMenuItem.Click += new System.EventHandler(this.stopReplayToolStripMenuItem_Click);
            // 
            // windowStripMenuItem1
            // 
            this.windowStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tileHorizontallyToolStripMenuItem,
            this.tileVerticallyToolStripMenuItem,
            this.tileTestToolStripMenuItem});
            this.windowStripMenuItem1.Name = "windowStripMenuItem1";
            this.windowStripMenuItem1.Size = new System.Drawing.Size(63, 20);
            this.windowStripMenuItem1.Text = "Window";
            // 
            // tileHorizontallyToolStripMenuItem
            // 
            this.tileHorizontallyToolStripMenuItem.Image = global::MiriRio.Properties.Resources.TileWindowsHorizontallyHS;
            this.tileHorizontallyToolStripMenuItem.Name = "tileHorizontallyToolStripMenuItem";
            this.tileHorizontallyToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.tileHorizontallyToolStripMenuItem.Text = "Tile Horizontally";
            this.tileHorizontallyToolStripMenuItem.Click += new System.EventHandler(this.tileHorizontallyToolStripMenuItem_Click);
            // 
            // tileVerticallyToolStripMenuItem
            // 
            this.tileVerticallyToolStripMenuItem.Image = global::MiriRio.Properties.Resources.tileVertically;
            this.tileVerticallyToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Black;
            this.tileVerticallyToolStripMenuItem.Name = "tileVerticallyToolStripMenuItem";
            this.tileVerticallyToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.tileVerticallyToolStripMenuItem.Text = "Tile Vertically";
            this.tileVerticallyToolStripMenuItem.Click += new System.EventHandler(this.tileVerticallyToolStripMenuItem_Click);
            // 
            // tileTestToolStripMenuItem
            // 
            this.tileTestToolStripMenuItem.Image = global::MiriRio.Properties.Resources.tileChequered;
            this.tileTestToolStripMenuItem.Name = "tileTestToolStripMenuItem";
            this.tileTestToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.tileTestToolStripMenuItem.Text = "Tile Chequered";
            this.tileTestToolStripMenuItem.Click += new System.EventHandler(this.tileTestToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(24, 20);
            this.toolStripMenuItem1.Text = "?";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // fastestLapToolStripMenuItem
            // 
            this.fastestLapToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.fastestLapToolStripMenuItem.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.fastestLapToolStripMenuItem.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fastestLapToolStripMenuItem.Enabled = false;
            this.fastestLapToolStripMenuItem.ForeColor = System.Drawing.Color.Magenta;
            this.fastestLapToolStripMenuItem.Name = "fastestLapToolStripMenuItem";
            this.fastestLapToolStripMenuItem.Size = new System.Drawing.Size(250, 20);
            this.fastestLapToolStripMenuItem.Text = "                                                                                                " +
    "                                  ";
            this.fastestLapToolStripMenuItem.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // MainToolbar
            // 
            this.MainToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MapButton,
            this.pallaButton,
            this.toolStripSeparator1,
            this.scenarioTable,
            this.RaceRankingButton,
            this.toolStripButton1,
            this.StatisticsButton,
            this.LapListButton,
            this.toolStripButton2,
            this.GapListButton,
            this.positionButton,
            this.bestButton,
            this.pitStopsButton,
            this.StintsResumeButton,
            this.FinalRankingButton,
            this.passingsToolStripButton1,
            this.toolStripSeparator6,
            this.percentAnalisysToolStripButton4,
            this.LapAnalisysButton,
            this.SectorsAnalisys,
            this.toolStripButton3,
            this.GapAnalisysButton,
            this.Start,
            this.racePredButton,
            this.toolStripSeparator7,
            this.videoToolStripButton3,
            this.accelerationsButton,
            this.toolStripButton4,
            this.MessageComboBox,
            this.toolStripLabel1,
            this.toolStripTextBox1});
            this.MainToolbar.Location = new System.Drawing.Point(0, 24);
            this.MainToolbar.Name = "MainToolbar";
            this.MainToolbar.Size = new System.Drawing.Size(1189, 25);
            this.MainToolbar.TabIndex = 2;
            this.MainToolbar.Text = "toolStrip1";
            this.MainToolbar.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.MainToolbar_ItemClicked);
            // 
            // MapButton
            // 
            this.MapButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.MapButton.Image = global::MiriRio.Properties.Resources.Map;
            this.MapButton.ImageTransparentColor = System.Drawing.Color.White;
            this.MapButton.Name = "MapButton";
            this.MapButton.Size = new System.Drawing.Size(23, 22);
            this.MapButton.Text = "Track Map";
            this.MapButton.Click += new System.EventHandler(this.MapButton_Click);
            // 
            // pallaButton
            // 
            this.pallaButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.pallaButton.Image = global::MiriRio.Properties.Resources.ball_icon_coloring_book_colouring_31px;
            this.pallaButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.pallaButton.Name = "pallaButton";
            this.pallaButton.Size = new System.Drawing.Size(23, 22);
            this.pallaButton.Text = "Whistling Ball";
            this.pallaButton.Click += new System.EventHandler(this.pallaButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // scenarioTable
            // 
            this.scenarioTable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.scenarioTable.Image = global::MiriRio.Properties.Resources._1398805046_tactics_strategy;
            this.scenarioTable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.scenarioTable.Name = "scenarioTable";
            this.scenarioTable.Size = new System.Drawing.Size(23, 22);
            this.scenarioTable.Text = "Show scenario";
            this.scenarioTable.Click += new System.EventHandler(this.scenarioTable_Click);
            // 
            // RaceRankingButton
            // 
            this.RaceRankingButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.RaceRankingButton.Image = global::MiriRio.Properties.Resources.rr;
            this.RaceRankingButton.ImageTransparentColor = System.Drawing.Color.White;
            this.RaceRankingButton.Name = "RaceRankingButton";
            this.RaceRankingButton.Size = new System.Drawing.Size(23, 22);
            this.RaceRankingButton.Text = "RaceRanking";
            this.RaceRankingButton.Click += new System.EventHandler(this.RaceRankingButton_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.BackColor = System.Drawing.Color.Transparent;
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.Font = new System.Drawing.Font("Arial", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripButton1.ForeColor = System.Drawing.Color.Green;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(40, 22);
            this.toolStripButton1.Text = "WEC";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // StatisticsButton
            // 
            this.StatisticsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.StatisticsButton.Image = global::MiriRio.Properties.Resources.stat;
            this.StatisticsButton.ImageTransparentColor = System.Drawing.Color.White;
            this.StatisticsButton.Name = "StatisticsButton";
            this.StatisticsButton.Size = new System.Drawing.Size(23, 22);
            this.StatisticsButton.Text = "Statistics";
            this.StatisticsButton.Click += new System.EventHandler(this.StatisticsButton_Click);
            // 
            // LapListButton
            // 
            this.LapListButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.LapListButton.Image = global::MiriRio.Properties.Resources.DBAcq;
            this.LapListButton.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(235)))), ((int)(((byte)(218)))));
            this.LapListButton.Name = "LapListButton";
            this.LapListButton.Size = new System.Drawing.Size(23, 22);
            this.LapListButton.Text = "Lap List";
            this.LapListButton.Click += new System.EventHandler(this.LapListButton_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = global::MiriRio.Properties.Resources.Helmet;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton2.Text = "Follow Car";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // GapListButton
            // 
            this.GapListButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.GapListButton.Image = global::MiriRio.Properties.Resources.Acq;
            this.GapListButton.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(235)))), ((int)(((byte)(218)))));
            this.GapListButton.Name = "GapListButton";
            this.GapListButton.Size = new System.Drawing.Size(23, 22);
            this.GapListButton.Text = "Gap List";
            this.GapListButton.Click += new System.EventHandler(this.GapListButton_Click);
            // 
            // positionButton
            // 
            this.positionButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.positionButton.Image = global::MiriRio.Properties.Resources.positionGraph1;
            this.positionButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.positionButton.Name = "positionButton";
            this.positionButton.Size = new System.Drawing.Size(23, 22);
            this.positionButton.Text = "Positions";
            this.positionButton.Click += new System.EventHandler(this.positionButton_Click);
            // 
            // bestButton
            // 
            this.bestButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bestButton.Image = global::MiriRio.Properties.Resources.alloro;
            this.bestButton.ImageTransparentColor = System.Drawing.Color.White;
            this.bestButton.Name = "bestButton";
            this.bestButton.Size = new System.Drawing.Size(23, 22);
            this.bestButton.Text = "Bests";
            this.bestButton.Click += new System.EventHandler(this.bestButton_Click);
            // 
            // pitStopsButton
            // 
            this.pitStopsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.pitStopsButton.Image = global::MiriRio.Properties.Resources.chart16Pit;
            this.pitStopsButton.ImageTransparentColor = System.Drawing.Color.White;
            this.pitStopsButton.Name = "pitStopsButton";
            this.pitStopsButton.Size = new System.Drawing.Size(23, 22);
            this.pitStopsButton.Text = "Pit Stops";
            this.pitStopsButton.Click += new System.EventHandler(this.pitStopsButton_Click);
            // 
            // StintsResumeButton
            // 
            this.StintsResumeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.StintsResumeButton.Image = global::MiriRio.Properties.Resources.grid_mvc;
            this.StintsResumeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.StintsResumeButton.Name = "StintsResumeButton";
            this.StintsResumeButton.Size = new System.Drawing.Size(23, 22);
            this.StintsResumeButton.Text = "Stints Resume";
            this.StintsResumeButton.Click += new System.EventHandler(this.StintsResumeButton_Click);
            // 
            // FinalRankingButton
            // 
            this.FinalRankingButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FinalRankingButton.Image = global::MiriRio.Properties.Resources.icon_image_8;
            this.FinalRankingButton.ImageTransparentColor = System.Drawing.Color.White;
            this.FinalRankingButton.Name = "FinalRankingButton";
            this.FinalRankingButton.Size = new System.Drawing.Size(23, 22);
            this.FinalRankingButton.Text = "Predicted Final Ranking";
            this.FinalRankingButton.Click += new System.EventHandler(this.FinalRankingButton_Click);
            // 
            // passingsToolStripButton1
            // 
            this.passingsToolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.passingsToolStripButton1.Image = global::MiriRio.Properties.Resources.Passings16;
            this.passingsToolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.passingsToolStripButton1.Name = "passingsToolStripButton1";
            this.passingsToolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.passingsToolStripButton1.Text = "Passings";
            this.passingsToolStripButton1.Click += new System.EventHandler(this.passingsToolStripButton1_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // percentAnalisysToolStripButton4
            // 
            this.percentAnalisysToolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.percentAnalisysToolStripButton4.Image = global::MiriRio.Properties.Resources.Percent;
            this.percentAnalisysToolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.percentAnalisysToolStripButton4.Name = "percentAnalisysToolStripButton4";
            this.percentAnalisysToolStripButton4.Size = new System.Drawing.Size(23, 22);
            this.percentAnalisysToolStripButton4.Text = "Percent Analisys";
            this.percentAnalisysToolStripButton4.Click += new System.EventHandler(this.percentAnalisysToolStripButton4_Click);
            // 
            // LapAnalisysButton
            // 
            this.LapAnalisysButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.LapAnalisysButton.Image = global::MiriRio.Properties.Resources.grafgap;
            this.LapAnalisysButton.ImageTransparentColor = System.Drawing.Color.White;
            this.LapAnalisysButton.Name = "LapAnalisysButton";
            this.LapAnalisysButton.Size = new System.Drawing.Size(23, 22);
            this.LapAnalisysButton.Text = "Lap Analisys";
            this.LapAnalisysButton.Click += new System.EventHandler(this.LapAnalisysButton_Click);
            // 
            // SectorsAnalisys
            // 
            this.SectorsAnalisys.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SectorsAnalisys.Image = global::MiriRio.Properties.Resources.grafsettori;
            this.SectorsAnalisys.ImageTransparentColor = System.Drawing.Color.White;
            this.SectorsAnalisys.Name = "SectorsAnalisys";
            this.SectorsAnalisys.Size = new System.Drawing.Size(23, 22);
            this.SectorsAnalisys.Text = "Sectors Analisys";
            this.SectorsAnalisys.Click += new System.EventHandler(this.SectorsAnalisys_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.Image = global::MiriRio.Properties.Resources.no_overtaking_sign_icon;
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton3.Text = "Laptime vs Overtakings";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // GapAnalisysButton
            // 
            this.GapAnalisysButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.GapAnalisysButton.Image = global::MiriRio.Properties.Resources.DarabIcons_0008;
            this.GapAnalisysButton.ImageTransparentColor = System.Drawing.Color.White;
            this.GapAnalisysButton.Name = "GapAnalisysButton";
            this.GapAnalisysButton.Size = new System.Drawing.Size(23, 22);
            this.GapAnalisysButton.Text = "Gap Analisys";
            this.GapAnalisysButton.Click += new System.EventHandler(this.GapAnalisysButton_Click);
            // 
            // Start
            // 
            this.Start.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.Start.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Start.Name = "Start";
            this.Start.Size = new System.Drawing.Size(100, 22);
            this.Start.Text = "Start Connection";
            this.Start.Click += new System.EventHandler(this.Start_Click);
            // 
            // racePredButton
            // 
            this.racePredButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.racePredButton.Image = global::MiriRio.Properties.Resources.pitpistola;
            this.racePredButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.racePredButton.Name = "racePredButton";
            this.racePredButton.Size = new System.Drawing.Size(23, 22);
            this.racePredButton.Text = "Race Prediction";
            this.racePredButton.Click += new System.EventHandler(this.racePredButton_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // videoToolStripButton3
            // 
            this.videoToolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.videoToolStripButton3.Image = global::MiriRio.Properties.Resources.Treetog_I_Videos;
            this.videoToolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.videoToolStripButton3.Name = "videoToolStripButton3";
            this.videoToolStripButton3.Size = new System.Drawing.Size(23, 22);
            this.videoToolStripButton3.Text = "Video Streaming";
            this.videoToolStripButton3.Click += new System.EventHandler(this.videoToolStripButton3_Click);
            // 
            // accelerationsButton
            // 
            this.accelerationsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.accelerationsButton.Image = global::MiriRio.Properties.Resources._20px_TopSpeedInfoboxIcon;
            this.accelerationsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.accelerationsButton.Name = "accelerationsButton";
            this.accelerationsButton.Size = new System.Drawing.Size(23, 22);
            this.accelerationsButton.Text = "Accelerations";
            this.accelerationsButton.Click += new System.EventHandler(this.accelerationsButton_Click);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton4.Image = global::MiriRio.Properties.Resources.Icons8_Android_Measurement_Units_speed1;
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton4.Text = "Speed Traps";
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // MessageComboBox
            // 
            this.MessageComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.MessageComboBox.Name = "MessageComboBox";
            this.MessageComboBox.Size = new System.Drawing.Size(300, 25);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(64, 22);
            this.toolStripLabel1.Text = "Stop Time:";
            // 
            // toolStripTextBox1
            // 
            this.toolStripTextBox1.Name = "toolStripTextBox1";
            this.toolStripTextBox1.Size = new System.Drawing.Size(40, 25);
            this.toolStripTextBox1.Text = "25:00";
            this.toolStripTextBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripTextBox1_KeyDown);
            this.toolStripTextBox1.Validated += new System.EventHandler(this.toolStripTextBox1_Validated);
            // 
            // MainStatusStrip
            // 
            this.MainStatusStrip.AutoSize = false;
            this.MainStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.totLapsLabel,
            this.conditionLabel,
            this.timeLabel,
            this.toolStripDropDownButton1,
            this.toolStripDropDownButton2,
            this.AVGStatusLabel1,
            this.LedboardEnabledLabel,
            this.statusLabel,
            this.LedBoardStatus,
            this.ProgressBar});
            this.MainStatusStrip.Location = new System.Drawing.Point(0, 393);
            this.MainStatusStrip.Name = "MainStatusStrip";
            this.MainStatusStrip.Size = new System.Drawing.Size(1189, 25);
            this.MainStatusStrip.TabIndex = 3;
            this.MainStatusStrip.Text = "statusStrip1";
            // 
            // totLapsLabel
            // 
            this.totLapsLabel.Name = "totLapsLabel";
            this.totLapsLabel.Size = new System.Drawing.Size(64, 20);
            this.totLapsLabel.Text = "Laps:18888";
            // 
            // conditionLabel
            // 
            this.conditionLabel.BackColor = System.Drawing.Color.Lime;
            this.conditionLabel.Name = "conditionLabel";
            this.conditionLabel.Size = new System.Drawing.Size(97, 20);
            this.conditionLabel.Text = "Condition: Green";
            // 
            // timeLabel
            // 
            this.timeLabel.Name = "timeLabel";
            this.timeLabel.Size = new System.Drawing.Size(142, 20);
            this.timeLabel.Text = "Time Remaining: 24:00:00";
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton1.Image = global::MiriRio.Properties.Resources.chart16Pit;
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.ShowDropDownArrow = false;
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(20, 23);
            this.toolStripDropDownButton1.Text = "Pit Alert";
            this.toolStripDropDownButton1.Click += new System.EventHandler(this.toolStripDropDownButton1_Click);
            // 
            // toolStripDropDownButton2
            // 
            this.toolStripDropDownButton2.AutoSize = false;
            this.toolStripDropDownButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton2.Image = global::MiriRio.Properties.Resources.email_1_20110809210609_00002;
            this.toolStripDropDownButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton2.Name = "toolStripDropDownButton2";
            this.toolStripDropDownButton2.ShowDropDownArrow = false;
            this.toolStripDropDownButton2.Size = new System.Drawing.Size(25, 23);
            this.toolStripDropDownButton2.Text = "Chat";
            this.toolStripDropDownButton2.Click += new System.EventHandler(this.toolStripDropDownButton2_Click);
            // 
            // AVGStatusLabel1
            // 
            this.AVGStatusLabel1.BackColor = System.Drawing.Color.Red;
            this.AVGStatusLabel1.ForeColor = System.Drawing.Color.White;
            this.AVGStatusLabel1.Name = "AVGStatusLabel1";
            this.AVGStatusLabel1.Size = new System.Drawing.Size(91, 20);
            this.AVGStatusLabel1.Text = "Using Race AVG";
            // 
            // LedboardEnabledLabel
            // 
            this.LedboardEnabledLabel.BackColor = System.Drawing.Color.Black;
            this.LedboardEnabledLabel.ForeColor = System.Drawing.Color.White;
            this.LedboardEnabledLabel.DoubleClickEnabled = true;
            this.LedboardEnabledLabel.Name = "LedboardEnabledLabel";
            this.LedboardEnabledLabel.Size = new System.Drawing.Size(104, 20);
            this.LedboardEnabledLabel.Text = "Ledboard disabled";
            this.LedboardEnabledLabel.Click += new System.EventHandler(this.LedboardEnabledLabel_Click);
            this.LedboardEnabledLabel.DoubleClick += new System.EventHandler(this.LedboardEnabledLabel_DoubleClick);
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(196, 20);
            this.statusLabel.Text = "Click \"Start Connection\" to go live...";
            this.statusLabel.Click += new System.EventHandler(this.statusLabel_Click);
            // 
            // LedBoardStatus
            // 
            this.LedBoardStatus.Name = "LedBoardStatus";
            this.LedBoardStatus.Size = new System.Drawing.Size(113, 20);
            this.LedBoardStatus.Text = "Move Out LedBoard";
            this.LedBoardStatus.Visible = false;
            // 
            // ProgressBar
            // 
            this.ProgressBar.Name = "ProgressBar";
            this.ProgressBar.Size = new System.Drawing.Size(200, 19);
            this.ProgressBar.Visible = false;
            // 
            // tabControl1
            // 
            this.tabControl1.AllowDrop = true;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl1.HotTrack = true;
            this.tabControl1.Location = new System.Drawing.Point(0, 49);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1189, 344);
            this.tabControl1.TabIndex = 4;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            this.tabControl1.TabIndexChanged += new System.EventHandler(this.tabControl1_TabIndexChanged);
            this.tabControl1.DragOver += new System.Windows.Forms.DragEventHandler(this.tabControl1_DragOver);
            this.tabControl1.DoubleClick += new System.EventHandler(this.tabControl1_DoubleClick);
            this.tabControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabControl1_MouseDown);
            this.tabControl1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tabControl1_MouseMove);
            this.tabControl1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tabControl1_MouseUp);
            // 
            // tabPage1
            // 
            this.tabPage1.AllowDrop = true;
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tabPage1.Location = new System.Drawing.Point(4, 24);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1181, 316);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.Click += new System.EventHandler(this.startReplayTool);
            // 
            // notifyIcon
            // 
            this.notifyIcon.Text = "notifyIcon";
            this.notifyIcon.Visible = true;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.contextMenuStrip1.ShowImageMargin = false;
            this.contextMenuStrip1.Size = new System.Drawing.Size(36, 4);
            this.contextMenuStrip1.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.contextMenuStrip1_Closing);
            this.contextMenuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip1_ItemClicked);
            // 
            // timerMessage
            // 
            this.timerMessage.Interval = 500;
            this.timerMessage.Tick += new System.EventHandler(this.timerMessage_Tick);
            // 
            // timerTabellaOpen
            // 
            this.timerTabellaOpen.Interval = 1000;
            this.timerTabellaOpen.Tick += new System.EventHandler(this.timerTabellaOpen_Tick);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            // 
            // timerReplay
            // 
            this.timerReplay.Interval = 1000;
            this.timerReplay.Tick += new System.EventHandler(this.timerReplay_Tick);
            // 
            // Principale
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1189, 418);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.MainStatusStrip);
            this.Controls.Add(this.MainToolbar);
            this.Controls.Add(this.MainMenu);
            this.DoubleBuffered = true;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MainMenuStrip = this.MainMenu;
            this.Name = "Principale";
            this.Text = "Northwind Timing - LMClient 2014 -V2.1.2";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Principale_FormClosing);
            this.Load += new System.EventHandler(this.Principale_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Principale_KeyDown);
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.MainToolbar.ResumeLayout(false);
            this.MainToolbar.PerformLayout();
            this.MainStatusStrip.ResumeLayout(false);
            this.MainStatusStrip.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
