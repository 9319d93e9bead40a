namespace dalnoVio
{
    partial class AddinModule
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Add-in Express automatic code
        
        // Required by Add-in Express - do not modify
        // the methods within this region

        public override System.ComponentModel.IContainer GetContainer()
        {
            if (components == null)
                components = new System.ComponentModel.Container();
            return components;
        }

        [System.Runtime.InteropServices.ComRegisterFunctionAttribute]
        public static void AddinRegister(System.Type t)
        {
            AddinExpress.MSO.ADXAddinModule.ADXRegister(t);
        }

        [System.Runtime.InteropServices.ComUnregisterFunctionAttribute]
        public static void AddinUnregister(System.Type t)
        {
            AddinExpress.MSO.ADXAddinModule.ADXUnregister(t);
        }
        
        public override void UninstallControls()
        {
            base.UninstallControls();
        }
        #endregion


        // NOTE: The following procedure is required by the Designer.
        // It can be modified using the Designer.
        // Do not modify it using the code editor.

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddinModule));
            this.adxRibbonTab1 = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.adxRibbonGroup1 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.btnDocumentOpen = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.Icons = new System.Windows.Forms.ImageList(this.components);
            this.btnSaveDocument = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonGroup4 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.btn_InsertImage = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonGroup2 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.adxRibbonButton3 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.btnUploadAttachments = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxLastAttachedList = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.adxRibbonButton1 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonGroup3 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.btnShowSettings = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxWordTaskPanesManager1 = new AddinExpress.WD.ADXWordTaskPanesManager(this.components);
            this.adxWordTaskPanesCollectionItem1 = new AddinExpress.WD.ADXWordTaskPanesCollectionItem(this.components);
            this.adxWordEvents = new AddinExpress.MSO.ADXWordAppEvents(this.components);
            this.adxOlFormsManager1 = new AddinExpress.OL.ADXOlFormsManager(this.components);
            this.adxOlFormsCollectionItem1 = new AddinExpress.OL.ADXOlFormsCollectionItem(this.components);
            this.adxOutlookEvents = new AddinExpress.MSO.ADXOutlookAppEvents(this.components);
            this.KeyboardShortcutOpen = new AddinExpress.MSO.ADXKeyboardShortcut(this.components);
            this.KeyboardShortcutSave = new AddinExpress.MSO.ADXKeyboardShortcut(this.components);
            this.KeyboardShortcutOutlook = new AddinExpress.MSO.ADXKeyboardShortcut(this.components);
            this.adxExcelTaskPanesManager1 = new AddinExpress.XL.ADXExcelTaskPanesManager(this.components);
            this.adxExcelTaskPanesCollectionItem1 = new AddinExpress.XL.ADXExcelTaskPanesCollectionItem(this.components);
            this.adxPowerPointTaskPanesManager1 = new AddinExpress.PP.ADXPowerPointTaskPanesManager(this.components);
            this.adxPowerPointTaskPanesCollectionItem1 = new AddinExpress.PP.ADXPowerPointTaskPanesCollectionItem(this.components);
            this.adxPowerPointEvents = new AddinExpress.MSO.ADXPowerPointAppEvents(this.components);
            this.adxExcelEvents = new AddinExpress.MSO.ADXExcelAppEvents(this.components);
            this.adxBackstageView1 = new AddinExpress.MSO.ADXBackstageView(this.components);
            this.adxBackstageTabSave = new AddinExpress.MSO.ADXBackstageTab(this.components);
            this.adxBackstageTaskFormGroup1 = new AddinExpress.MSO.ADXBackstageTaskFormGroup(this.components);
            this.adxBackstageTaskFormGroupCategory1 = new AddinExpress.MSO.ADXBackstageTaskFormGroupCategory(this.components);
            this.adxBackstageTaskFormGroupTask1 = new AddinExpress.MSO.ADXBackstageTaskFormGroupTask(this.components);
            this.adxBackstageGroup1 = new AddinExpress.MSO.ADXBackstageGroup(this.components);
            this.adxBackstageRegularButton1 = new AddinExpress.MSO.ADXBackstageRegularButton(this.components);
            this.adxBackstageTabOpen = new AddinExpress.MSO.ADXBackstageTab(this.components);
            this.adxBackstageTaskFormGroup2 = new AddinExpress.MSO.ADXBackstageTaskFormGroup(this.components);
            this.adxBackstageTaskFormGroupCategory2 = new AddinExpress.MSO.ADXBackstageTaskFormGroupCategory(this.components);
            this.adxBackstageTaskFormGroupTask2 = new AddinExpress.MSO.ADXBackstageTaskFormGroupTask(this.components);
            this.adxBackstageGroup2 = new AddinExpress.MSO.ADXBackstageGroup(this.components);
            this.adxBackstageRegularButton2 = new AddinExpress.MSO.ADXBackstageRegularButton(this.components);
            // 
            // adxRibbonTab1
            // 
            this.adxRibbonTab1.Caption = "QUATETRA";
            this.adxRibbonTab1.Controls.Add(this.adxRibbonGroup1);
            this.adxRibbonTab1.Controls.Add(this.adxRibbonGroup4);
            this.adxRibbonTab1.Controls.Add(this.adxRibbonGroup2);
            this.adxRibbonTab1.Controls.Add(this.adxRibbonGroup3);
            this.adxRibbonTab1.Id = "adxRibbonTab_f8f3b302c46440af974300ce46187075";
            this.adxRibbonTab1.Ribbons = AddinExpress.MSO.ADXRibbons.msrWord | AddinExpress.MSO.ADXRibbons.msrExcel | AddinExpress.MSO.ADXRibbons.msrPowerPoint | AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // adxRibbonGroup1
            // 
            this.adxRibbonGroup1.Caption = "Dokument";
            this.adxRibbonGroup1.Controls.Add(this.btnDocumentOpen);
            this.adxRibbonGroup1.Controls.Add(this.btnSaveDocument);
            this.adxRibbonGroup1.Id = "adxRibbonGroup_edafaa1d43204870914c0f38e061a29a";
            this.adxRibbonGroup1.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroup1.Ribbons = AddinExpress.MSO.ADXRibbons.msrWord | AddinExpress.MSO.ADXRibbons.msrExcel | AddinExpress.MSO.ADXRibbons.msrPowerPoint;
            // 
            // btnDocumentOpen
            // 
            this.btnDocumentOpen.Caption = "Von Intranet öffnen";
            this.btnDocumentOpen.Id = "adxRibbonButton_1c8ef12bcda74bfda788b2567424246e";
            this.btnDocumentOpen.Image = 0;
            this.btnDocumentOpen.ImageList = this.Icons;
            this.btnDocumentOpen.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnDocumentOpen.KeyTip = "o";
            this.btnDocumentOpen.Ribbons = AddinExpress.MSO.ADXRibbons.msrWord | AddinExpress.MSO.ADXRibbons.msrExcel | AddinExpress.MSO.ADXRibbons.msrPowerPoint;
            this.btnDocumentOpen.ScreenTip = "Öffnet ein Dokument aus Ihrem Intranet";
            this.btnDocumentOpen.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.btnDocumentOpen.SuperTip = "Shortcut: [STRG + ALT + O]";
            this.btnDocumentOpen.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.btnDocumentOpen_OnClick);
            // 
            // Icons
            // 
            this.Icons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Icons.ImageStream")));
            this.Icons.TransparentColor = System.Drawing.Color.Transparent;
            this.Icons.Images.SetKeyName(0, "folder - Kopie.png");
            this.Icons.Images.SetKeyName(1, "save.png");
            this.Icons.Images.SetKeyName(2, "1368902408_32911.ico");
            this.Icons.Images.SetKeyName(3, "gear.png");
            this.Icons.Images.SetKeyName(4, "cloud.png");
            this.Icons.Images.SetKeyName(5, "document.png");
            this.Icons.Images.SetKeyName(6, "document_flat-attach.png");
            this.Icons.Images.SetKeyName(7, "document_flat-save.png");
            this.Icons.Images.SetKeyName(8, "folder.png");
            this.Icons.Images.SetKeyName(9, "picture-add2.png");
            this.Icons.Images.SetKeyName(10, "1368893461_18268.ico");
            this.Icons.Images.SetKeyName(11, "1368893386_32041.ico");
            this.Icons.Images.SetKeyName(12, "quatetra_152.png");
            // 
            // btnSaveDocument
            // 
            this.btnSaveDocument.Caption = "In Intranet speichern";
            this.btnSaveDocument.Id = "adxRibbonButton_86eb4b7294244773a6cc7f0e6f981146";
            this.btnSaveDocument.Image = 1;
            this.btnSaveDocument.ImageList = this.Icons;
            this.btnSaveDocument.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnSaveDocument.Ribbons = AddinExpress.MSO.ADXRibbons.msrWord | AddinExpress.MSO.ADXRibbons.msrExcel | AddinExpress.MSO.ADXRibbons.msrPowerPoint;
            this.btnSaveDocument.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.btnSaveDocument.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.btnSaveDocumentClick);
            // 
            // adxRibbonGroup4
            // 
            this.adxRibbonGroup4.Caption = "Einfügen";
            this.adxRibbonGroup4.Controls.Add(this.btn_InsertImage);
            this.adxRibbonGroup4.Id = "adxRibbonGroup_3b01d69c8a8e4f4f8b70e58e2b4ffde8";
            this.adxRibbonGroup4.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroup4.Ribbons = AddinExpress.MSO.ADXRibbons.msrWord | AddinExpress.MSO.ADXRibbons.msrExcel | AddinExpress.MSO.ADXRibbons.msrPowerPoint;
            // 
            // btn_InsertImage
            // 
            this.btn_InsertImage.Caption = "Bild aus Intranet einfügen";
            this.btn_InsertImage.Id = "adxRibbonButton_6b36d350626c4305a98135a0c04a0e55";
            this.btn_InsertImage.Image = 9;
            this.btn_InsertImage.ImageList = this.Icons;
            this.btn_InsertImage.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btn_InsertImage.Ribbons = AddinExpress.MSO.ADXRibbons.msrWord | AddinExpress.MSO.ADXRibbons.msrExcel | AddinExpress.MSO.ADXRibbons.msrPowerPoint;
            this.btn_InsertImage.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.btn_InsertImage.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.btn_InsertImage_OnClick);
            // 
            // adxRibbonGroup2
            // 
            this.adxRibbonGroup2.Caption = "Anhang";
            this.adxRibbonGroup2.Controls.Add(this.adxRibbonButton3);
            this.adxRibbonGroup2.Controls.Add(this.btnUploadAttachments);
            this.adxRibbonGroup2.Controls.Add(this.adxLastAttachedList);
            this.adxRibbonGroup2.Id = "adxRibbonGroup_9065ee62c67041e1a8ed50c57de2bda2";
            this.adxRibbonGroup2.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroup2.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // adxRibbonButton3
            // 
            this.adxRibbonButton3.Caption = "Aus Intranet anhängen";
            this.adxRibbonButton3.Id = "adxRibbonButton_9fe40543912f4cec9cd71ab58524ac27";
            this.adxRibbonButton3.Image = 6;
            this.adxRibbonButton3.ImageList = this.Icons;
            this.adxRibbonButton3.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButton3.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.adxRibbonButton3.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.adxRibbonButton3.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.btnAttachFromIntranet);
            // 
            // btnUploadAttachments
            // 
            this.btnUploadAttachments.Caption = "Anhänge in Intranet speichern";
            this.btnUploadAttachments.Id = "adxRibbonButton_597cb4423522455ba8672b34196d27f0";
            this.btnUploadAttachments.Image = 7;
            this.btnUploadAttachments.ImageList = this.Icons;
            this.btnUploadAttachments.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnUploadAttachments.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.btnUploadAttachments.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.btnUploadAttachments.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.btnUploadAttachments_OnClick);
            // 
            // adxLastAttachedList
            // 
            this.adxLastAttachedList.Caption = "Zuletzt verwendet";
            this.adxLastAttachedList.Controls.Add(this.adxRibbonButton1);
            this.adxLastAttachedList.Dynamic = true;
            this.adxLastAttachedList.Id = "adxRibbonMenu_eebd4d534cfe4c0e8eac90bd933a58ec";
            this.adxLastAttachedList.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxLastAttachedList.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.adxLastAttachedList.OnCreate += new AddinExpress.MSO.ADXRibbonCreateMenu_EventHandler(this.adxLastAttachedList_OnCreate);
            // 
            // adxRibbonButton1
            // 
            this.adxRibbonButton1.Caption = "adxRibbonButton1";
            this.adxRibbonButton1.Id = "adxRibbonButton_a6eb57eff4634193b4d86b2b6760f446";
            this.adxRibbonButton1.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButton1.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.adxRibbonButton1.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.lastAttachedFileClick);
            // 
            // adxRibbonGroup3
            // 
            this.adxRibbonGroup3.Caption = "Erweitert";
            this.adxRibbonGroup3.Controls.Add(this.btnShowSettings);
            this.adxRibbonGroup3.Id = "adxRibbonGroup_01819fa57e414f69b012fac976734243";
            this.adxRibbonGroup3.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroup3.Ribbons = AddinExpress.MSO.ADXRibbons.msrWord | AddinExpress.MSO.ADXRibbons.msrExcel | AddinExpress.MSO.ADXRibbons.msrPowerPoint | AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // btnShowSettings
            // 
            this.btnShowSettings.Caption = "Einstellungen";
            this.btnShowSettings.Id = "adxRibbonButton_6aa02676111842598f6d8c4576572f58";
            this.btnShowSettings.Image = 3;
            this.btnShowSettings.ImageList = this.Icons;
            this.btnShowSettings.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnShowSettings.Ribbons = AddinExpress.MSO.ADXRibbons.msrWord | AddinExpress.MSO.ADXRibbons.msrExcel | AddinExpress.MSO.ADXRibbons.msrPowerPoint | AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.btnShowSettings.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.btnShowSettings_OnClick);
            // 
            // adxWordTaskPanesManager1
            // 
            this.adxWordTaskPanesManager1.Items.Add(this.adxWordTaskPanesCollectionItem1);
            this.adxWordTaskPanesManager1.ADXBeforeTaskPaneInstanceCreate += new AddinExpress.WD.ADXBeforeTaskPaneInstanceCreateEventHandler(this.adxWordTaskPanesManager1_ADXBeforeTaskPaneInstanceCreate);
            // 
            // adxWordTaskPanesCollectionItem1
            // 
            this.adxWordTaskPanesCollectionItem1.AlwaysShowHeader = true;
            this.adxWordTaskPanesCollectionItem1.Position = AddinExpress.WD.ADXWordTaskPanePosition.Left;
            this.adxWordTaskPanesCollectionItem1.TaskPaneClassName = "dalnoVio.InfoPanelWord";
            this.adxWordTaskPanesManager1.SetOwner(this);
            // 
            // adxWordEvents
            // 
            this.adxWordEvents.DocumentChange += new System.EventHandler(this.adxWordEvents_DocumentChange);
            this.adxWordEvents.DocumentOpen += new AddinExpress.MSO.ADXHostActiveObject_EventHandler(this.adxWordEvents_DocumentOpen);
            // 
            // adxOlFormsManager1
            // 
            this.adxOlFormsManager1.Items.Add(this.adxOlFormsCollectionItem1);
            this.adxOlFormsManager1.ADXBeforeFormInstanceCreate += new AddinExpress.OL.ADXOlFormsManager.BeforeFormInstanceCreate_EventHandler(this.adxOlFormsManager1_ADXBeforeFormInstanceCreate);
            // 
            // adxOlFormsCollectionItem1
            // 
            this.adxOlFormsCollectionItem1.AlwaysShowHeader = true;
            this.adxOlFormsCollectionItem1.ExplorerAllowedDropRegions = AddinExpress.OL.ADXOlExplorerAllowedDropRegions.TopNavigationPane | AddinExpress.OL.ADXOlExplorerAllowedDropRegions.BottomNavigationPane | AddinExpress.OL.ADXOlExplorerAllowedDropRegions.TopTodoBar | AddinExpress.OL.ADXOlExplorerAllowedDropRegions.BottomTodoBar;
            this.adxOlFormsCollectionItem1.ExplorerItemTypes = AddinExpress.OL.ADXOlExplorerItemTypes.olMailItem | AddinExpress.OL.ADXOlExplorerItemTypes.olContactItem;
            this.adxOlFormsCollectionItem1.ExplorerLayout = AddinExpress.OL.ADXOlExplorerLayout.TopNavigationPane;
            this.adxOlFormsCollectionItem1.FormClassName = "dalnoVio.PanelCRM";
            this.adxOlFormsManager1.SetOwner(this);
            // 
            // adxOutlookEvents
            // 
            this.adxOutlookEvents.ExplorerSelectionChange += new AddinExpress.MSO.ADXOlExplorer_EventHandler(this.adxOutlookEvents_ExplorerSelectionChange);
            // 
            // KeyboardShortcutOpen
            // 
            this.KeyboardShortcutOpen.ShortcutText = "Ctrl+Alt+O";
            this.KeyboardShortcutOpen.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaWord | AddinExpress.MSO.ADXOfficeHostApp.ohaExcel | AddinExpress.MSO.ADXOfficeHostApp.ohaPowerPoint;
            this.KeyboardShortcutOpen.Action += new AddinExpress.MSO.ADXAction_EventHandler(this.KeyboardShortcutOpen_Action);
            // 
            // KeyboardShortcutSave
            // 
            this.KeyboardShortcutSave.ShortcutText = "Ctrl+Alt+S";
            this.KeyboardShortcutSave.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaWord | AddinExpress.MSO.ADXOfficeHostApp.ohaExcel | AddinExpress.MSO.ADXOfficeHostApp.ohaPowerPoint;
            this.KeyboardShortcutSave.Action += new AddinExpress.MSO.ADXAction_EventHandler(this.KeyboardShortcutSave_Action);
            // 
            // KeyboardShortcutOutlook
            // 
            this.KeyboardShortcutOutlook.ShortcutText = "Ctrl+Alt+O";
            this.KeyboardShortcutOutlook.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaOutlook;
            // 
            // adxExcelTaskPanesManager1
            // 
            this.adxExcelTaskPanesManager1.Items.Add(this.adxExcelTaskPanesCollectionItem1);
            this.adxExcelTaskPanesManager1.ADXBeforeTaskPaneInstanceCreate += new AddinExpress.XL.ADXBeforeTaskPaneInstanceCreateEventHandler(this.adxExcelTaskPanesManager1_ADXBeforeTaskPaneInstanceCreate);
            // 
            // adxExcelTaskPanesCollectionItem1
            // 
            this.adxExcelTaskPanesCollectionItem1.AlwaysShowHeader = true;
            this.adxExcelTaskPanesCollectionItem1.Position = AddinExpress.XL.ADXExcelTaskPanePosition.Left;
            this.adxExcelTaskPanesCollectionItem1.TaskPaneClassName = "dalnoVio.InfoPanelExcel";
            this.adxExcelTaskPanesManager1.SetOwner(this);
            // 
            // adxPowerPointTaskPanesManager1
            // 
            this.adxPowerPointTaskPanesManager1.Items.Add(this.adxPowerPointTaskPanesCollectionItem1);
            this.adxPowerPointTaskPanesManager1.ADXBeforeTaskPaneInstanceCreate += new AddinExpress.PP.ADXBeforeTaskPaneInstanceCreateEventHandler(this.adxPowerPointTaskPanesManager1_ADXBeforeTaskPaneInstanceCreate);
            // 
            // adxPowerPointTaskPanesCollectionItem1
            // 
            this.adxPowerPointTaskPanesCollectionItem1.AlwaysShowHeader = true;
            this.adxPowerPointTaskPanesCollectionItem1.Position = AddinExpress.PP.ADXPowerPointTaskPanePosition.Left;
            this.adxPowerPointTaskPanesCollectionItem1.TaskPaneClassName = "dalnoVio.InfoPanelPowerPoint";
            this.adxPowerPointTaskPanesManager1.SetOwner(this);
            // 
            // adxPowerPointEvents
            // 
            this.adxPowerPointEvents.AfterPresentationOpen += new AddinExpress.MSO.ADXHostActiveObject_EventHandler(this.adxPowerPointEvents_AfterPresentationOpen);
            // 
            // adxExcelEvents
            // 
            this.adxExcelEvents.WorkbookOpen += new AddinExpress.MSO.ADXHostActiveObject_EventHandler(this.adxExcelEvents_WorkbookOpen);
            // 
            // adxBackstageView1
            // 
            this.adxBackstageView1.Controls.Add(this.adxBackstageTabSave);
            this.adxBackstageView1.Controls.Add(this.adxBackstageTabOpen);
            this.adxBackstageView1.Id = "adxBackstageView_9c7090f21e9b48b8ad06f37f30162114";
            this.adxBackstageView1.Ribbons = AddinExpress.MSO.ADXRibbons.msrWord | AddinExpress.MSO.ADXRibbons.msrExcel | AddinExpress.MSO.ADXRibbons.msrPowerPoint;
            // 
            // adxBackstageTabSave
            // 
            this.adxBackstageTabSave.FirstColumn.Add(this.adxBackstageTaskFormGroup1);
            this.adxBackstageTabSave.Id = "adxBackstageTab_e0d81bf7c5b645a6a7b9356256c2d139";
            this.adxBackstageTabSave.IdMso = "TabSave";
            this.adxBackstageTabSave.Ribbons = AddinExpress.MSO.ADXRibbons.msrWord | AddinExpress.MSO.ADXRibbons.msrExcel | AddinExpress.MSO.ADXRibbons.msrPowerPoint;
            // 
            // adxBackstageTaskFormGroup1
            // 
            this.adxBackstageTaskFormGroup1.AllowedTaskSizes = AddinExpress.MSO.ADXBackstageAllowedTaskSizes.MediumSmall;
            this.adxBackstageTaskFormGroup1.Controls.Add(this.adxBackstageTaskFormGroupCategory1);
            this.adxBackstageTaskFormGroup1.Id = "adxBackstageTaskFormGroup_0c598a24cd764e26b29b913cc5f6f42";
            this.adxBackstageTaskFormGroup1.IdMso = "SaveGroup";
            this.adxBackstageTaskFormGroup1.Ribbons = AddinExpress.MSO.ADXRibbons.msrWord | AddinExpress.MSO.ADXRibbons.msrExcel | AddinExpress.MSO.ADXRibbons.msrPowerPoint;
            // 
            // adxBackstageTaskFormGroupCategory1
            // 
            this.adxBackstageTaskFormGroupCategory1.Controls.Add(this.adxBackstageTaskFormGroupTask1);
            this.adxBackstageTaskFormGroupCategory1.Id = "adxBackstageTaskFormGroupCategory_79659a26c8a64900b661f51af6402219";
            this.adxBackstageTaskFormGroupCategory1.IdMso = "Save";
            this.adxBackstageTaskFormGroupCategory1.Ribbons = AddinExpress.MSO.ADXRibbons.msrWord | AddinExpress.MSO.ADXRibbons.msrExcel | AddinExpress.MSO.ADXRibbons.msrPowerPoint;
            // 
            // adxBackstageTaskFormGroupTask1
            // 
            this.adxBackstageTaskFormGroupTask1.Caption = "QUATETRA Intranet";
            this.adxBackstageTaskFormGroupTask1.Controls.Add(this.adxBackstageGroup1);
            this.adxBackstageTaskFormGroupTask1.Id = "adxBackstageTaskFormGroupTask_cb4e873e558c40c6971be3399a8603f6";
            this.adxBackstageTaskFormGroupTask1.Image = 12;
            this.adxBackstageTaskFormGroupTask1.ImageList = this.Icons;
            this.adxBackstageTaskFormGroupTask1.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxBackstageTaskFormGroupTask1.InsertAfterIdMso = "ButtonTaskRecentDocuments";
            this.adxBackstageTaskFormGroupTask1.Ribbons = AddinExpress.MSO.ADXRibbons.msrWord | AddinExpress.MSO.ADXRibbons.msrExcel | AddinExpress.MSO.ADXRibbons.msrPowerPoint;
            // 
            // adxBackstageGroup1
            // 
            this.adxBackstageGroup1.Caption = "Im Intranet speichern";
            this.adxBackstageGroup1.HelperText = "Speichert das Dokument in ihrem QUATETRA Intranet";
            this.adxBackstageGroup1.Id = "adxBackstageGroup_ee9138909edb48e096a1f7ea30f8210e";
            this.adxBackstageGroup1.PrimaryItem.Add(this.adxBackstageRegularButton1);
            this.adxBackstageGroup1.Ribbons = AddinExpress.MSO.ADXRibbons.msrWord | AddinExpress.MSO.ADXRibbons.msrExcel | AddinExpress.MSO.ADXRibbons.msrPowerPoint;
            // 
            // adxBackstageRegularButton1
            // 
            this.adxBackstageRegularButton1.Caption = "Speichern";
            this.adxBackstageRegularButton1.Id = "adxBackstageRegularButton_28b0e5b953dd4a2b83c25a45f66e36b6";
            this.adxBackstageRegularButton1.Image = 10;
            this.adxBackstageRegularButton1.ImageList = this.Icons;
            this.adxBackstageRegularButton1.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxBackstageRegularButton1.IsDefinitive = true;
            this.adxBackstageRegularButton1.Ribbons = AddinExpress.MSO.ADXRibbons.msrWord | AddinExpress.MSO.ADXRibbons.msrExcel | AddinExpress.MSO.ADXRibbons.msrPowerPoint;
            this.adxBackstageRegularButton1.OnClick += new AddinExpress.MSO.ADXRibbonOnClick_EventHandler(this.adxBackstageRegularButton1_OnClick);
            // 
            // adxBackstageTabOpen
            // 
            this.adxBackstageTabOpen.FirstColumn.Add(this.adxBackstageTaskFormGroup2);
            this.adxBackstageTabOpen.Id = "adxBackstageTab_656a422aff0048fda757a9f56f8025c2";
            this.adxBackstageTabOpen.IdMso = "TabRecent";
            this.adxBackstageTabOpen.Ribbons = AddinExpress.MSO.ADXRibbons.msrWord | AddinExpress.MSO.ADXRibbons.msrExcel | AddinExpress.MSO.ADXRibbons.msrPowerPoint;
            // 
            // adxBackstageTaskFormGroup2
            // 
            this.adxBackstageTaskFormGroup2.AllowedTaskSizes = AddinExpress.MSO.ADXBackstageAllowedTaskSizes.MediumSmall;
            this.adxBackstageTaskFormGroup2.Controls.Add(this.adxBackstageTaskFormGroupCategory2);
            this.adxBackstageTaskFormGroup2.Id = "adxBackstageTaskFormGroup_c856ea03e5ab42ce8bd1801fa6decd72";
            this.adxBackstageTaskFormGroup2.IdMso = "GroupOpenPlaces";
            this.adxBackstageTaskFormGroup2.Ribbons = AddinExpress.MSO.ADXRibbons.msrWord | AddinExpress.MSO.ADXRibbons.msrExcel | AddinExpress.MSO.ADXRibbons.msrPowerPoint;
            // 
            // adxBackstageTaskFormGroupCategory2
            // 
            this.adxBackstageTaskFormGroupCategory2.Controls.Add(this.adxBackstageTaskFormGroupTask2);
            this.adxBackstageTaskFormGroupCategory2.Id = "adxBackstageTaskFormGroupCategory_89e3c9b95da540cda76d597079506b0d";
            this.adxBackstageTaskFormGroupCategory2.IdMso = "ButtonCategoryRecentDocuments";
            this.adxBackstageTaskFormGroupCategory2.Ribbons = AddinExpress.MSO.ADXRibbons.msrWord | AddinExpress.MSO.ADXRibbons.msrExcel | AddinExpress.MSO.ADXRibbons.msrPowerPoint;
            // 
            // adxBackstageTaskFormGroupTask2
            // 
            this.adxBackstageTaskFormGroupTask2.Caption = "QUATETRA Intranet";
            this.adxBackstageTaskFormGroupTask2.Controls.Add(this.adxBackstageGroup2);
            this.adxBackstageTaskFormGroupTask2.Id = "adxBackstageTaskFormGroupTask_5b59a1ffaf584290880a4b76469ae2f1";
            this.adxBackstageTaskFormGroupTask2.Image = 12;
            this.adxBackstageTaskFormGroupTask2.ImageList = this.Icons;
            this.adxBackstageTaskFormGroupTask2.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxBackstageTaskFormGroupTask2.InsertAfterIdMso = "ButtonTaskRecentDocuments";
            this.adxBackstageTaskFormGroupTask2.Ribbons = AddinExpress.MSO.ADXRibbons.msrWord | AddinExpress.MSO.ADXRibbons.msrExcel | AddinExpress.MSO.ADXRibbons.msrPowerPoint;
            // 
            // adxBackstageGroup2
            // 
            this.adxBackstageGroup2.Caption = "Aus Intranet öffnen";
            this.adxBackstageGroup2.HelperText = "Öffnet ein Dokument aus ihrem QUATETRA Intranet";
            this.adxBackstageGroup2.Id = "adxBackstageGroup_e502272db1e148f896ac9589876b01a6";
            this.adxBackstageGroup2.PrimaryItem.Add(this.adxBackstageRegularButton2);
            this.adxBackstageGroup2.Ribbons = AddinExpress.MSO.ADXRibbons.msrWord | AddinExpress.MSO.ADXRibbons.msrExcel | AddinExpress.MSO.ADXRibbons.msrPowerPoint;
            // 
            // adxBackstageRegularButton2
            // 
            this.adxBackstageRegularButton2.Caption = "Öffnen";
            this.adxBackstageRegularButton2.Id = "adxBackstageRegularButton_5e4d655622914e719668edb46b265c8a";
            this.adxBackstageRegularButton2.Image = 8;
            this.adxBackstageRegularButton2.ImageList = this.Icons;
            this.adxBackstageRegularButton2.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxBackstageRegularButton2.IsDefinitive = true;
            this.adxBackstageRegularButton2.Ribbons = AddinExpress.MSO.ADXRibbons.msrWord | AddinExpress.MSO.ADXRibbons.msrExcel | AddinExpress.MSO.ADXRibbons.msrPowerPoint;
            this.adxBackstageRegularButton2.OnClick += new AddinExpress.MSO.ADXRibbonOnClick_EventHandler(this.adxBackstageRegularButton2_OnClick);
            // 
            // AddinModule
            // 
            this.AddinName = "QUATETRA Office Integration";
            this.Description = "Direct Editing and Opening of Documents from your QUATETRA Intranet";
            this.HandleShortcuts = true;
            this.SupportedApps = ((AddinExpress.MSO.ADXOfficeHostApp)((((AddinExpress.MSO.ADXOfficeHostApp.ohaWord | AddinExpress.MSO.ADXOfficeHostApp.ohaExcel)
            | AddinExpress.MSO.ADXOfficeHostApp.ohaOutlook)
            | AddinExpress.MSO.ADXOfficeHostApp.ohaPowerPoint)));
            this.AddinInitialize += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinInitialize);
            this.AddinStartupComplete += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinStartupComplete);
            this.AddinFinalize += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinFinalize);
            this.OnSendMessage += new AddinExpress.MSO.ADXSendMessage_EventHandler(this.AddinModule_OnSendMessage);
            this.OnRibbonBeforeLoad += new AddinExpress.MSO.ADXRibbonBeforeLoad_EventHandler(this.AddinModule_OnRibbonBeforeLoad);
            this.OnRibbonLoaded += new AddinExpress.MSO.ADXRibbonLoaded_EventHandler(this.AddinModule_OnRibbonLoaded);

        }

        private AddinExpress.MSO.ADXRibbonTab adxRibbonTab1;
        private AddinExpress.MSO.ADXRibbonGroup adxRibbonGroup1;
        private AddinExpress.MSO.ADXRibbonButton btnDocumentOpen;
        private AddinExpress.MSO.ADXRibbonButton btnSaveDocument;
        private AddinExpress.WD.ADXWordTaskPanesManager adxWordTaskPanesManager1;
        private System.Windows.Forms.ImageList Icons;
        private AddinExpress.WD.ADXWordTaskPanesCollectionItem adxWordTaskPanesCollectionItem1;
        private AddinExpress.MSO.ADXWordAppEvents adxWordEvents;
        private AddinExpress.MSO.ADXRibbonGroup adxRibbonGroup2;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButton3;
        private AddinExpress.MSO.ADXRibbonButton btnUploadAttachments;
        private AddinExpress.OL.ADXOlFormsManager adxOlFormsManager1;
        private AddinExpress.OL.ADXOlFormsCollectionItem adxOlFormsCollectionItem1;
        private AddinExpress.MSO.ADXOutlookAppEvents adxOutlookEvents;
        private AddinExpress.MSO.ADXRibbonGroup adxRibbonGroup3;
        private AddinExpress.MSO.ADXRibbonButton btnShowSettings;
        private AddinExpress.MSO.ADXKeyboardShortcut KeyboardShortcutOpen;
        private AddinExpress.MSO.ADXKeyboardShortcut KeyboardShortcutSave;
        private AddinExpress.MSO.ADXKeyboardShortcut KeyboardShortcutOutlook;
        private AddinExpress.XL.ADXExcelTaskPanesManager adxExcelTaskPanesManager1;
        private AddinExpress.XL.ADXExcelTaskPanesCollectionItem adxExcelTaskPanesCollectionItem1;
        private AddinExpress.PP.ADXPowerPointTaskPanesManager adxPowerPointTaskPanesManager1;
        private AddinExpress.MSO.ADXPowerPointAppEvents adxPowerPointEvents;
        private AddinExpress.MSO.ADXExcelAppEvents adxExcelEvents;
        private AddinExpress.PP.ADXPowerPointTaskPanesCollectionItem adxPowerPointTaskPanesCollectionItem1;
        private AddinExpress.MSO.ADXRibbonGroup adxRibbonGroup4;
        private AddinExpress.MSO.ADXRibbonButton btn_InsertImage;
        private AddinExpress.MSO.ADXRibbonMenu adxLastAttachedList;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButton1;
        private AddinExpress.MSO.ADXBackstageView adxBackstageView1;
        private AddinExpress.MSO.ADXBackstageTab adxBackstageTabSave;
        private AddinExpress.MSO.ADXBackstageTaskFormGroup adxBackstageTaskFormGroup1;
        private AddinExpress.MSO.ADXBackstageTaskFormGroupCategory adxBackstageTaskFormGroupCategory1;
        private AddinExpress.MSO.ADXBackstageTaskFormGroupTask adxBackstageTaskFormGroupTask1;
        private AddinExpress.MSO.ADXBackstageGroup adxBackstageGroup1;
        private AddinExpress.MSO.ADXBackstageRegularButton adxBackstageRegularButton1;
        private AddinExpress.MSO.ADXBackstageTab adxBackstageTabOpen;
        private AddinExpress.MSO.ADXBackstageTaskFormGroup adxBackstageTaskFormGroup2;
        private AddinExpress.MSO.ADXBackstageTaskFormGroupCategory adxBackstageTaskFormGroupCategory2;
        private AddinExpress.MSO.ADXBackstageTaskFormGroupTask adxBackstageTaskFormGroupTask2;
        private AddinExpress.MSO.ADXBackstageGroup adxBackstageGroup2;
        private AddinExpress.MSO.ADXBackstageRegularButton adxBackstageRegularButton2;
    }
}
