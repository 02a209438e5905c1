/*
 * Builds and runs the main editor window: it lays out a design pane, a preview pane and two side
 * tabs, then wires them to one ApplicationController that every menu action goes through. The
 * constructor first picks the thread culture, then calls InitializeComponent, then adds the custom
 * panes, then creates the controller. The controller must exist before any menu handler, Load or
 * Closing runs, since most of them dereference it without a null check. Menu handlers pass to Do*
 * methods, which ask before discarding a dirty document and fall back to a blank document when a
 * load fails.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using System.Diagnostics;
using dorviza.utils;
using StyleBuilderUI;

namespace StyleMaker
{
	unsafe public partial class StyleMakerForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set by InitAppController and cleared by Shutdown; the parameterless constructor leaves
		/// it null, so only AppInterface, Shutdown and IdleEventHandler tolerate that.
		/// </summary>
		private StyleBuilderUI.ApplicationController m_appController;

		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.MainMenu menuMain;
		private System.Windows.Forms.MenuItem menuFile;
		private System.Windows.Forms.MenuItem menuItemExit;
		private System.Windows.Forms.MenuItem menuItemNew;
		private System.Windows.Forms.MenuItem menuItemLoadStyle;
		private System.Windows.Forms.MenuItem menuItemLoadModel;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItemSaveStyleAs;
		private System.Windows.Forms.MenuItem menuItemSaveStyle;
		private System.Windows.Forms.MenuItem menuEdit;
		private System.Windows.Forms.MenuItem menuItemUndo;
		private System.Windows.Forms.MenuItem menuItemRedo;
		private System.Windows.Forms.MenuItem menuItemSep2;
		private System.Windows.Forms.MenuItem menuItemPreferences;
		private System.Windows.Forms.MenuItem menuItemOpenCollection;
		private System.Windows.Forms.MenuItem menuItemCollectionFromStyle;
		private System.Windows.Forms.MenuItem menuPreview;
		private System.Windows.Forms.MenuItem menuCollection;

		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItemGenTemplate;
		private System.Windows.Forms.MenuItem menuItemLoadTemplate;
		private System.Windows.Forms.MenuItem menuItemFromTemplate;
		private System.Windows.Forms.Panel panelRightHS;
		private System.Windows.Forms.MenuItem menuHelp;
		private System.Windows.Forms.MenuItem menuItemHelpCenter;
		private System.Windows.Forms.MenuItem menuItemFeedback;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menuItemAbout;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem menuItemWebUpdate;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.Splitter splitterVertical;
		private System.Windows.Forms.Splitter m_splitter1;
		private StyleBuilderUI.StylePreviewPane m_stylePreviewPane;
		private StyleBuilderUI.SMTreeView m_smTreeView1;
		private StyleBuilderUI.StyleDesignPane m_styleDesignPane;
		/// <summary>
		/// Native pointer owned by this form; Dispose releases and deletes it, then nulls it so a
		/// second Dispose skips it.
		/// </summary>
		private unsafe X64MemoryShifter* m_pX64MemoryShifter;
		private StyleBuilderUI.SettingsInspector m_settingsInspector1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Builds no controls and no controller; only the pointer is initialised here.
		/// </summary>
		public unsafe StyleMakerForm()
		{
			this.m_pX64MemoryShifter = null;
		}
		
		unsafe public StyleMakerForm(HINSTANCE__* applicationInstance)
		{
			this.m_pX64MemoryShifter = null;
			
			System.Console.WriteLine("CurrentCulture is {0}.", CultureInfo.CurrentCulture.Name);
			// Reads the variable from the user scope only; passing false to CultureInfo uses the
			// culture's default settings rather than the user's overrides.
			string culture_id = Environment.GetEnvironmentVariable("StyleBuilderCulture", EnvironmentVariableTarget.User);
			if (culture_id != null)
			{
				Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture_id, false);
				Thread.CurrentThread.CurrentCulture = new CultureInfo(culture_id, false);
				Console.WriteLine("CurrentCulture is now {0}.", CultureInfo.CurrentCulture.Name);
			}
			else
				Thread.CurrentThread.CurrentUICulture = new CultureInfo(CultureInfo.CurrentCulture.Name, false);
			this.InitializeComponent();
			// A null instance handle skips the native icon load and leaves Icon as it is; resource
			// id 1 is requested otherwise.
			if (applicationInstance != null)
			{
				this.Icon = Icon.FromHandle(new IntPtr(Module1.LoadIconW(applicationInstance, 1L)));
			}
			this.m_styleDesignPane = new StyleDesignPane();
			this.m_styleDesignPane.BackColor = SystemColors.Window;
			this.m_styleDesignPane.TabStop = false;
			this.m_styleDesignPane.Dock = DockStyle.Top;
			this.m_splitter1 = new Splitter();
			this.m_splitter1.BackColor = SystemColors.ControlDark;
			this.m_splitter1.Cursor = Cursors.HSplit;
			this.m_splitter1.TabStop = false;
			this.m_splitter1.Dock = DockStyle.Top;
			// The splitter resizes the control docked above it, so the design pane cannot be
			// dragged shorter than 34 pixels.
			this.m_splitter1.MinSize = 34;
			this.m_stylePreviewPane = new StylePreviewPane();
			this.m_stylePreviewPane.BackColor = SystemColors.Window;
			this.m_stylePreviewPane.ForeColor = SystemColors.WindowText;
			this.m_stylePreviewPane.TabStop = false;
			this.m_stylePreviewPane.Dock = DockStyle.Fill;
			this.m_smTreeView1 = new SMTreeView();
			this.m_smTreeView1.Dock = DockStyle.Fill;
			this.m_settingsInspector1 = new SettingsInspector();
			this.m_settingsInspector1.Dock = DockStyle.Fill;
			this.panelRightHS.SuspendLayout();
			this.panelRightHS.Controls.Add(this.m_stylePreviewPane);
			this.panelRightHS.Controls.Add(this.m_splitter1);
			this.panelRightHS.Controls.Add(this.m_styleDesignPane);
			// WinForms docks children from the highest index down, so the design pane (index 2)
			// takes the top, the splitter sits under it, and the preview fills what is left.
			this.panelRightHS.Controls.SetChildIndex(this.m_stylePreviewPane, 0);
			this.panelRightHS.Controls.SetChildIndex(this.m_splitter1, 1);
			this.panelRightHS.ResumeLayout();
			this.tabPage2.Controls.Add(this.m_smTreeView1);
			this.tabPage3.Controls.Add(this.m_settingsInspector1);
			// Runs last because the controller setup hands itself to all four custom panes, which
			// must already exist.
			this.InitAppController();
		}

		public StyleDesignPane StyleDesignPane
		{
			get
			{
				return this.m_styleDesignPane;
			}
		}
		public SMTreeView CollectionView
		{
			get
			{
				return this.m_smTreeView1;
			}
		}
		public IStyleMakerApp AppInterface
		{
			get
			{
				if (this.m_appController != null)
				{
					return this.m_appController.AppInterface;
				}
				else
				{
					return null;
				}
			}
		}
		/// <summary>
		/// Falls back to 100 when no splitter exists, as after the parameterless constructor; the
		/// setter then does nothing.
		/// </summary>
		public int PreviewSplitPosition
		{
			get
			{
				if (this.m_splitter1 != null)
				{
					return this.m_splitter1.SplitPosition;
				}
				else
				{
					return 100;
				}
			}
			set
			{
				if (this.m_splitter1 != null)
				{
					this.m_splitter1.SplitPosition = value;
				}
			}
		}
		public ApplicationController AppController
		{
			get
			{
				return this.m_appController;
			}
		}
		public void Startup()
		{
			Module1.alw();
		}
		/// <summary>
		/// Nulling the field makes a repeat call a no-op and stops IdleEventHandler from forwarding
		/// idle work to a shut-down interface.
		/// </summary>
		public void Shutdown()
		{
			if (this.m_appController != null)
			{
				this.m_appController.AppInterface.ShutDown();
				this.m_appController = null;
			}
		}
		/// <summary>
		/// Requires a live controller: it must come before Shutdown.
		/// </summary>
		public void SaveApplicationConfiguration()
		{
			this.m_appController.AppInterface.SaveApplicationConfiguration();
		}
		public void RestoreApplicationConfiguration()
		{
			this.m_appController.AppInterface.RestoreApplicationConfiguration();
		}
		/// <summary>
		/// A false result means no preview model could be loaded; the Load handler then exits the
		/// application.
		/// </summary>
		public bool DoSetupOnLoad()
		{
			if (!this.LoadDefaultModel())
			{
				return false;
			}
			else
			{
				this.m_appController.AppInterface.CreateNewBlankDocument();
				this.tabControl1.SelectedIndex = 0;
				return true;
			}
		}
		public void DoPreviewStyle(string styleFilename)
		{
			if (this.m_stylePreviewPane != null)
			{
				this.m_stylePreviewPane.PreviewStyle(styleFilename);
			}
		}
		protected void InitAppController()
		{
			// The environment is set up before the UIManager and controller are constructed from
			// it.
			UIManager.SetupAppEnvironment("StyleBuilder");
			this.m_appController = new ApplicationController(new UIManager(this, this.m_stylePreviewPane));
			// Subscribed to the static Application.Idle event, so idle tasks run whenever the
			// message queue empties.
			Application.Idle += new EventHandler(this.IdleEventHandler);
			Debug.Assert(this.m_styleDesignPane != null);
			this.m_styleDesignPane.SetAppController(this.m_appController);
			this.CollectionView.Init(this.m_appController);
			this.m_settingsInspector1.Init(this.m_appController);
			this.m_stylePreviewPane.Init(this.m_appController);
		}
		protected void DoExitApplication()
		{
			base.Close();
		}
		protected void DoNewStyle()
		{
			// Short-circuits: a clean document is replaced at once; a dirty one only if the save
			// prompt returns true.
			if (!this.m_appController.AppInterface.GetDocumentIsDirtyState() || this.m_appController.AskUserAndSaveChanges())
			{
				this.m_appController.AppInterface.CreateNewBlankDocument();
			}
		}
		protected void DoLoadStyleFile()
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = Module1.Translate("Style files (*.style)|*.style");
			// The file dialog comes first, so cancelling it never triggers the save prompt.
			if (openFileDialog.ShowDialog(this) == DialogResult.OK && (!this.m_appController.AppInterface.GetDocumentIsDirtyState() || this.m_appController.AskUserAndSaveChanges()))
			{
				this.LoadStyleFile(openFileDialog.FileName);
			}
		}
		protected void DoLoadSketchUpModel()
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = Module1.Translate("SketchUp models (*.skp)|*.skp");
			if (openFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				// On failure the preview keeps its previous model, which the message title
				// reports.
				if (this.m_stylePreviewPane.LoadSketchupModel(openFileDialog.FileName))
				{
					this.m_appController.AppInterface.RefreshStylePreview();
				}
				else
				{
					MessageBox.Show(Module1.Translate("Unable to load the SketchUp model. The file appears to be invalid or corrupted."), Module1.Translate("Model not changed"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
		}
		/// <summary>
		/// Loads the style into the collection view, so the current document is not touched and no
		/// save prompt is shown.
		/// </summary>
		protected void DoOpenStyleAsCollection()
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = Module1.Translate("Style files (*.style)|*.style");
			if (openFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				string fileName = openFileDialog.FileName;
				if (!this.m_appController.AppInterface.OpenStyleAsCollection(fileName))
				{
					this.ShowStyleOpenErrorMessage(Path.GetFileName(fileName));
				}
			}
		}
		protected void DoGenerateTemplate()
		{
			new DlgGenerateTemplate(this.m_appController).ShowDialog();
		}
		/// <summary>
		/// The File menu calls this with true to replace the document; the Collection menu calls it
		/// with false to add the template as a collection.
		/// </summary>
		protected void DoLoadTemplate(bool toDocument)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = Module1.Translate("Template Image Files(*.png;*.tif;*.bmp)|*.png;*.tif;*.bmp");
			if (openFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				if (toDocument)
				{
					// A dirty document gets the save prompt first; cancelling it keeps the document.
					// When a template cannot become a document, a blank document replaces it. This
					// keeps the editor from holding a partly loaded state.
					if ((!this.m_appController.AppInterface.GetDocumentIsDirtyState() || this.m_appController.AskUserAndSaveChanges()) && !this.m_appController.AppInterface.NewDocumentFromTemplate(openFileDialog.FileName))
					{
						MessageBox.Show(Module1.Translate("The template failed to load. (Did you alter the UPC code in the template image?)"), "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						this.m_appController.AppInterface.CreateNewBlankDocument();
					}
				}
				else
				{
					// No dirty check here: the document stays, and the boolean result is ignored.
					this.m_appController.AppInterface.OpenTemplateAsCollection(openFileDialog.FileName);
				}
			}
		}
		protected void DoOpenHelpTopicUrl(string helpTopic)
		{
			this.m_appController.AppInterface.OpenUrl(helpTopic);
		}
		/// <summary>
		/// Both kUpdate and kExpire lead to the download prompt; accepting opens DownloadURL and
		/// closes the form, which still passes through the dirty-document check in OnClosing.
		/// </summary>
		protected void DoMenuCheckForUpdate()
		{
			StyleMakerForm.UpdateResult updateResult = this.CheckForUpdates(true);
			if (updateResult != StyleMakerForm.UpdateResult.kUpdate && updateResult != StyleMakerForm.UpdateResult.kExpire)
			{
				new UpdateCurrent().ShowDialog(this);
			}
			else
			{
				if (DialogResult.OK == new UpdateNotification().ShowDialog(this))
				{
					this.DoShellExecute(this.DownloadURL);
					this.DoExitApplication();
				}
			}
		}
		/// <summary>
		/// First tries DefaultModel.skp beside the executable; if it is missing or fails to load,
		/// the user picks a model, and cancelling returns false.
		/// </summary>
		unsafe protected bool LoadDefaultModel()
		{
			if (File.Exists(Application.StartupPath + "\\DefaultModel.skp") && this.m_stylePreviewPane.LoadSketchupModel(Application.StartupPath + "\\DefaultModel.skp"))
			{
				return true;
			}
			else
			{
				OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.Filter = Module1.Translate("sketchup files (*.skp)|*.skp");
				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{
					return this.m_stylePreviewPane.LoadSketchupModel(openFileDialog.FileName);
				}
				else
				{
					return false;
				}
			}
		}
		protected void LoadStyleFile(string filePath)
		{
			// A failed load leaves a blank document before the error is shown, so the editor never
			// shows a half-loaded style.
			if (!this.m_appController.AppInterface.NewDocumentFromStyleFile(filePath))
			{
				this.m_appController.AppInterface.CreateNewBlankDocument();
				this.ShowStyleOpenErrorMessage(Path.GetFileName(filePath));
			}
		}
		protected void ShowStyleOpenErrorMessage(string filename)
		{
			// Only the file name, not the full path, is inserted into the translated format
			// string.
			MessageBox.Show(string.Format(Module1.Translate("Style-file open error format string [Win]"), filename), Module1.Translate("File Open Error"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
		protected void IdleEventHandler(object sender, EventArgs e)
		{
			if (this.m_appController != null)
			{
				this.m_appController.AppInterface.DoIdleTasks();
			}
		}
		protected void OnMenuPopup(object sender, EventArgs e)
		{
			// Validating first commits any pending edit in the focused control, so the undo and
			// redo state read below includes it.
			Form.ActiveForm.Validate();
			if (sender == this.menuEdit)
			{
				if (this.m_appController.AppInterface.CanUndo())
				{
					this.menuItemUndo.Enabled = true;
					// An enabled item shows the interface's own label; a disabled one shows the
					// translated plain "Undo".
					this.menuItemUndo.Text = this.m_appController.AppInterface.UndoMenuText;
				}
				else
				{
					this.menuItemUndo.Enabled = false;
					this.menuItemUndo.Text = Module1.Translate("Undo");
				}
				if (this.m_appController.AppInterface.CanRedo())
				{
					this.menuItemRedo.Enabled = true;
					this.menuItemRedo.Text = this.m_appController.AppInterface.RedoMenuText;
				}
				else
				{
					this.menuItemRedo.Enabled = false;
					this.menuItemRedo.Text = Module1.Translate("Redo");
				}
			}
			else if (sender == this.menuFile)
			{
				// Save is enabled only while the document has unsaved changes; Save As stays
				// enabled.
				this.menuItemSaveStyle.Enabled = this.m_appController.AppInterface.GetDocumentIsDirtyState();
			}
		}
		protected void DoUndo()
		{
			this.m_appController.AppInterface.Undo();
		}
		protected void DoRedo()
		{
			this.m_appController.AppInterface.Redo();
		}
		protected void DoPreferences()
		{
			Preferences preferences = new Preferences();
			preferences.Setup(this.AppInterface);
			// ReadOut applies the dialog values only on OK; cancelling discards them.
			if (preferences.ShowDialog() == DialogResult.OK)
			{
				preferences.ReadOut(this.AppInterface);
			}
		}
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// The base call raises the Closing event first; the save prompt then cancels the close
			// if the user declines.
			base.OnClosing(e);
			if (this.m_appController.AppInterface.GetDocumentIsDirtyState() && !this.m_appController.AskUserAndSaveChanges())
			{
				e.Cancel = true;
			}
		}
		/// <summary>
		/// The finally block makes sure the base Dispose runs even if releasing the native pointer
		/// throws.
		/// </summary>
		unsafe protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					X64MemoryShifter* pX64MemoryShifter = this.m_pX64MemoryShifter;
					if (pX64MemoryShifter != null)
					{
						Module1.ReleaseShifter(pX64MemoryShifter);
						Module1.delete(pX64MemoryShifter);
						this.m_pX64MemoryShifter = null;
					}
					if (this.components != null)
					{
						this.components.Dispose();
						// Shutdown is reached only on this disposing path when components exists.
						this.Shutdown();
					}
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
			else
			{
				base.Dispose(disposing);
			}
		}
		/// <summary>
		/// Creates the menus, right-hand panel, tab pages and vertical splitter that the
		/// constructor later fills with custom panes. Each MenuItem Index must match its position
		/// in the AddRange array of its parent. The form starts minimized, and the Load handler is
		/// attached here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StyleMakerForm));
			this.menuMain = new System.Windows.Forms.MainMenu(this.components);
			this.menuFile = new System.Windows.Forms.MenuItem();
			this.menuItemNew = new System.Windows.Forms.MenuItem();
			this.menuItemLoadStyle = new System.Windows.Forms.MenuItem();
			this.menuItemSaveStyle = new System.Windows.Forms.MenuItem();
			this.menuItemSaveStyleAs = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItemLoadTemplate = new System.Windows.Forms.MenuItem();
			this.menuItemGenTemplate = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItemExit = new System.Windows.Forms.MenuItem();
			this.menuEdit = new System.Windows.Forms.MenuItem();
			this.menuItemUndo = new System.Windows.Forms.MenuItem();
			this.menuItemRedo = new System.Windows.Forms.MenuItem();
			this.menuItemSep2 = new System.Windows.Forms.MenuItem();
			this.menuItemPreferences = new System.Windows.Forms.MenuItem();
			this.menuCollection = new System.Windows.Forms.MenuItem();
			this.menuItemOpenCollection = new System.Windows.Forms.MenuItem();
			this.menuItemCollectionFromStyle = new System.Windows.Forms.MenuItem();
			this.menuItemFromTemplate = new System.Windows.Forms.MenuItem();
			this.menuPreview = new System.Windows.Forms.MenuItem();
			this.menuItemLoadModel = new System.Windows.Forms.MenuItem();
			this.menuHelp = new System.Windows.Forms.MenuItem();
			this.menuItemHelpCenter = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItemFeedback = new System.Windows.Forms.MenuItem();
			this.menuItemWebUpdate = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menuItemAbout = new System.Windows.Forms.MenuItem();
			this.panelRightHS = new System.Windows.Forms.Panel();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.splitterVertical = new System.Windows.Forms.Splitter();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.tabControl1.SuspendLayout();
			base.SuspendLayout();
			//
			// menuMain
			//
			this.menuMain.MenuItems.AddRange(new System.Windows.Forms.MenuItem[]
			{
				this.menuFile,
				this.menuEdit,
				this.menuCollection,
				this.menuPreview,
				this.menuHelp
			});
			//
			// menuFile
			//
			this.menuFile.Index = 0;
			this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[]
			{
				this.menuItemNew,
				this.menuItemLoadStyle,
				this.menuItemSaveStyle,
				this.menuItemSaveStyleAs,
				this.menuItem3,
				this.menuItemLoadTemplate,
				this.menuItemGenTemplate,
				this.menuItem1,
				this.menuItemExit
			});
			resources.ApplyResources(this.menuFile, "menuFile");
			this.menuFile.Popup += new System.EventHandler(this.OnMenuPopup);
			//
			// menuItemNew
			//
			this.menuItemNew.Index = 0;
			resources.ApplyResources(this.menuItemNew, "menuItemNew");
			this.menuItemNew.Click += new System.EventHandler(this.menuItemNew_Click);
			//
			// menuItemLoadStyle
			//
			this.menuItemLoadStyle.Index = 1;
			resources.ApplyResources(this.menuItemLoadStyle, "menuItemLoadStyle");
			this.menuItemLoadStyle.Click += new System.EventHandler(this.menuItemLoadStyle_Click);
			//
			// menuItemSaveStyle
			//
			this.menuItemSaveStyle.Index = 2;
			resources.ApplyResources(this.menuItemSaveStyle, "menuItemSaveStyle");
			this.menuItemSaveStyle.Click += new System.EventHandler(this.menuItemSaveStyle_Click);
			//
			// menuItemSaveStyleAs
			//
			this.menuItemSaveStyleAs.Index = 3;
			resources.ApplyResources(this.menuItemSaveStyleAs, "menuItemSaveStyleAs");
			this.menuItemSaveStyleAs.Click += new System.EventHandler(this.menuItemSaveStyleAs_Click);
			//
			// menuItem3
			//
			this.menuItem3.Index = 4;
			resources.ApplyResources(this.menuItem3, "menuItem3");
			this.menuItemLoadTemplate.Index = 5;
			resources.ApplyResources(this.menuItemLoadTemplate, "menuItemLoadTemplate");
			this.menuItemLoadTemplate.Click += new System.EventHandler(this.menuItemLoadTemplate_Click);
			this.menuItemGenTemplate.Index = 6;
			resources.ApplyResources(this.menuItemGenTemplate, "menuItemGenTemplate");
			this.menuItemGenTemplate.Click += new System.EventHandler(this.menuItemGenTemplate_Click);
			this.menuItem1.Index = 7;
			resources.ApplyResources(this.menuItem1, "menuItem1");
			//
			// menuItemExit
			//
			this.menuItemExit.Index = 8;
			resources.ApplyResources(this.menuItemExit, "menuItemExit");
			this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
			//
			// menuEdit
			//
			this.menuEdit.Index = 1;
			this.menuEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[]
			{
				this.menuItemUndo,
				this.menuItemRedo,
				this.menuItemSep2,
				this.menuItemPreferences
			});
			resources.ApplyResources(this.menuEdit, "menuEdit");
			this.menuEdit.Popup += new System.EventHandler(this.OnMenuPopup);
			
			//
			// menuItemUndo
			//
			resources.ApplyResources(this.menuItemUndo, "menuItemUndo");
			this.menuItemUndo.Index = 0;
			this.menuItemUndo.Click += new System.EventHandler(this.menuItemUndo_Click);
			
			//
			// menuItemRedo
			//
			resources.ApplyResources(this.menuItemRedo, "menuItemRedo");
			this.menuItemRedo.Index = 1;
			this.menuItemRedo.Click += new System.EventHandler(this.menuItemRedo_Click);
			
			//
			// menuItemSep2
			//
			this.menuItemSep2.Index = 2;
			resources.ApplyResources(this.menuItemSep2, "menuItemSep2");
			
			//
			// menuItemPreferences
			//
			this.menuItemPreferences.Index = 3;
			resources.ApplyResources(this.menuItemPreferences, "menuItemPreferences");
			this.menuItemPreferences.Click += new System.EventHandler(this.menuItemPreferences_Click);
			this.menuCollection.Index = 2;
			this.menuCollection.MenuItems.AddRange(new System.Windows.Forms.MenuItem[]
			{
				this.menuItemOpenCollection,
				this.menuItemCollectionFromStyle,
				this.menuItemFromTemplate
			});
			resources.ApplyResources(this.menuCollection, "menuCollection");
			this.menuItemOpenCollection.Index = 0;
			resources.ApplyResources(this.menuItemOpenCollection, "menuItemOpenCollection");
			this.menuItemOpenCollection.Click += new System.EventHandler(this.menuItemOpenCollection_Click);
			this.menuItemCollectionFromStyle.Index = 1;
			resources.ApplyResources(this.menuItemCollectionFromStyle, "menuItemCollectionFromStyle");
			this.menuItemCollectionFromStyle.Click += new System.EventHandler(this.menuItemCollectionFromStyle_Click);
			this.menuItemFromTemplate.Index = 2;
			resources.ApplyResources(this.menuItemFromTemplate, "menuItemFromTemplate");
			this.menuItemFromTemplate.Click += new System.EventHandler(this.menuItemFromTemplate_Click);
			this.menuPreview.Index = 3;
			this.menuPreview.MenuItems.AddRange(new System.Windows.Forms.MenuItem[]
			{
				this.menuItemLoadModel
			});
			resources.ApplyResources(this.menuPreview, "menuPreview");
			this.menuItemLoadModel.Index = 0;
			resources.ApplyResources(this.menuItemLoadModel, "menuItemLoadModel");
			this.menuItemLoadModel.Click += new System.EventHandler(this.menuItemLoadModel_Click);
			this.menuHelp.Index = 4;
			this.menuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[]
			{
				this.menuItemHelpCenter,
				this.menuItem8,
				this.menuItemFeedback,
				this.menuItemWebUpdate,
				this.menuItem10,
				this.menuItemAbout
			});
			resources.ApplyResources(this.menuHelp, "menuHelp");
			this.menuItemHelpCenter.Index = 0;
			resources.ApplyResources(this.menuItemHelpCenter, "menuItemHelpCenter");
			this.menuItemHelpCenter.Click += new System.EventHandler(this.menuItemHelpCenter_Click);
			this.menuItem8.Index = 1;
			resources.ApplyResources(this.menuItem8, "menuItem8");
			this.menuItemFeedback.Index = 2;
			resources.ApplyResources(this.menuItemFeedback, "menuItemFeedback");
			this.menuItemFeedback.Click += new System.EventHandler(this.menuItemSuggestion_Click);
			this.menuItemWebUpdate.Index = 3;
			resources.ApplyResources(this.menuItemWebUpdate, "menuItemWebUpdate");
			this.menuItemWebUpdate.Click += new System.EventHandler(this.menuItemCheckUpdate_Click);
			this.menuItem10.Index = 4;
			resources.ApplyResources(this.menuItem10, "menuItem10");
			this.menuItemAbout.Index = 5;
			resources.ApplyResources(this.menuItemAbout, "menuItemAbout");
			this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
			this.panelRightHS.BackColor = System.Drawing.SystemColors.InactiveBorder;
			resources.ApplyResources(this.panelRightHS, "panelRightHS");
			this.panelRightHS.Name = "panelRightHS";
			this.errorProvider1.ContainerControl = this;
			resources.ApplyResources(this.errorProvider1, "errorProvider1");
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			resources.ApplyResources(this.tabPage2, "tabPage2");
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.tabPage3, "tabPage3");
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.splitterVertical, "splitterVertical");
			this.splitterVertical.Name = "splitterVertical";
			this.splitterVertical.TabStop = false;
			resources.ApplyResources(this, "$this");
			base.Controls.Add(this.panelRightHS);
			base.Controls.Add(this.splitterVertical);
			base.Controls.Add(this.tabControl1);
			base.Menu = this.menuMain;
			base.Name = "StyleMakerForm";
			base.WindowState = FormWindowState.Minimized;
			base.Load += new System.EventHandler(this.StyleMakerForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.tabControl1.ResumeLayout(false);
			base.ResumeLayout(false);
		}
		private void menuItemExit_Click(object sender, EventArgs e)
		{
			this.DoExitApplication();
		}
		private void menuItemNew_Click(object sender, EventArgs e)
		{
			this.DoNewStyle();
		}
		private void menuItemLoadStyle_Click(object sender, EventArgs e)
		{
			this.DoLoadStyleFile();
		}
		private void menuItemLoadModel_Click(object sender, EventArgs e)
		{
			this.DoLoadSketchUpModel();
		}
		/// <summary>
		/// Save and Save As go straight to the controller, which owns file naming and the dirty
		/// state.
		/// </summary>
		private void menuItemSaveStyleAs_Click(object sender, EventArgs e)
		{
			this.m_appController.DoSaveAs();
		}
		private void menuItemSaveStyle_Click(object sender, EventArgs e)
		{
			this.m_appController.DoSave();
		}
		/// <summary>
		/// Exits when setup fails, for example when the default model is missing and the user
		/// cancels the model picker.
		/// </summary>
		private void StyleMakerForm_Load(object sender, EventArgs e)
		{
			if (!this.DoSetupOnLoad())
			{
				Application.Exit();
			}
		}
		private void menuItemUndo_Click(object sender, EventArgs e)
		{
			this.DoUndo();
		}
		private void menuItemRedo_Click(object sender, EventArgs e)
		{
			this.DoRedo();
		}
		private void menuItemPreferences_Click(object sender, EventArgs e)
		{
			this.DoPreferences();
		}
		private void menuItemOpenCollection_Click(object sender, EventArgs e)
		{
			this.DoOpenCollection();
		}
		private void menuItemCollectionFromStyle_Click(object sender, EventArgs e)
		{
			this.DoOpenStyleAsCollection();
		}
		private void menuItemGenTemplate_Click(object sender, EventArgs e)
		{
			this.DoGenerateTemplate();
		}
		private void menuItemLoadTemplate_Click(object sender, EventArgs e)
		{
			this.DoLoadTemplate(true);
		}
		private void menuItemFromTemplate_Click(object sender, EventArgs e)
		{
			this.DoLoadTemplate(false);
		}
		/// <summary>
		/// Each help item passes a topic key string to OpenUrl rather than an address.
		/// </summary>
		private void menuItemHelpCenter_Click(object sender, EventArgs e)
		{
			this.DoOpenHelpTopicUrl("HELP_CENTER");
		}
		private void menuItemSuggestion_Click(object sender, EventArgs e)
		{
			this.DoOpenHelpTopicUrl("FEEDBACK");
		}
		private void menuItemCommunity_Click(object sender, EventArgs e)
		{
			this.DoOpenHelpTopicUrl("COMMUNITY");
		}
		private void menuItemCheckUpdate_Click(object sender, EventArgs e)
		{
			this.DoMenuCheckForUpdate();
		}
		private void menuItemAbout_Click(object sender, EventArgs e)
		{
			// The About dialog is modal and owned by this form.
			new AboutForm().ShowDialog(this);
		}
		protected static int kTimeBetweenUpdatePrompts = 14;
		/// <summary>
		/// Result of CheckForUpdates; DoMenuCheckForUpdate shows the download prompt for kUpdate
		/// and kExpire and the UpdateCurrent dialog for kNoUpdate.
		/// </summary>
		protected enum UpdateResult
		{
			kExpire = 2,
			kUpdate = 1,
			kNoUpdate = 0
		}
	}
}
