using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using HiveSharp.Engine;
using HiveSharp.UI.Model;
using HiveSharp.UI.Properties;

namespace HiveSharp.UI
{
  public class ExecutionForm : Form
  {
    private Options _options;

    private IManager _manager;
    private IModule _module;
    private Executor _executor;
    private UsageHistory _history;

    public ExecutionForm(Options options)
    {
      InitializeComponent();

      // Set the options that we were provided
      _options = options;

      // Do any additional initialization
      Initialize();

      // Set the initial state for the form
      UpdateState();
    }

    private void btnOpen_Click(object sender, EventArgs e)
    {
      // Setup the dialog that we want to open
      OpenFileDialog open = new OpenFileDialog();
      open.Title = "Select a module to open";
      open.Filter = "Modules (*.cs)|*.cs";
      open.FilterIndex = 0;
      open.Multiselect = false;

      // Show the dialog
      DialogResult result = open.ShowDialog();

      // If the user pressed cancel then just leave
      if (result != DialogResult.OK)
        return;

      // Open the module that the user selected
      OpenModule(open.FileName);
    }

    private void btnExecute_Click(object sender, EventArgs e)
    {
      // Only execute if the execute button is enabled
      if (!CanExecuteNow())
        return;

      // Get the method that will be executed
      IMethod method = this.SelectedMethod;

      // Get the list of arguments that will be used in the execution
      List<IArgument> arguments = GetArguments();

      // Execute the method
      if (_executor.ExecuteMethod(method, arguments))
      {
        // If the execution was successful, update the usage history
        UpdateHistory(method, arguments);
      }
      else
      {
        // Notify the user the execution failed
        MessageBox.Show($"Failed to execute method {SelectedClass.Name}.{SelectedMethod.Name}",
          "Failed to execute method", MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }

      // Update the UI
      UpdateState();
    }

    /// <summary>
    /// Re-checks executability as the pointer reaches the button, so the enabled state reflects the
    /// arguments at that moment.
    /// </summary>
    private void btnExecute_MouseEnter(object sender, EventArgs e)
    {
      UpdateState();
    }

    private void OnResize(object sender, EventArgs e)
    {
      // Resize the columns for our ListViews to be 30/50/20 percent of the client size
      ResizeColumns(lstCls);
      ResizeColumns(lstMethod);
    }

    /// <summary>
    /// Sizes the four columns of lstCls or lstMethod: the first three share the width by
    /// percentage, and the last is fixed at 60 pixels. With the designer width of 501: 501 - 30 -
    /// 60 = 411, so the columns are 123, 205, 82 and 60. The relative array must have an entry for
    /// every column in the list.
    /// </summary>
    private void ResizeColumns(ListView lst)
    {
      // We only support resizing of our lists
      if (lst != lstCls && lst != lstMethod)
        return;

      // Define the relative space we want each column to take
      int[] relative = new int[] {30, 50, 20, -60 };

      // Compute the size of the client area
      int width = lst.Size.Width - 30;

      // Exclude the any absolutely sized columns
      foreach (int value in relative)
        if (value < 0)
          width += value;

      // Resize each column based on its relative space
      for (int i = 0; i < lst.Columns.Count; i++)
      {
        // A negative entry is an absolute width in pixels. The integer division truncates, so the
        // columns may fall a few pixels short of the full width.
        int value = relative[i];
        lst.Columns[i].Width = (value < 0 ? -value : width * value / 100);
      }
    }

    private void UpdateState()
    {
      // Enable the Classes/Methods lists if we have a module
      lstCls.Enabled = (_module != null);

      // Enable the Methods list if we have a selected class
      lstMethod.Enabled = (lstCls.SelectedIndices.Count > 0);

      // Enable the Parameters grid if there is a selected method
      prpParams.Enabled = (lstMethod.SelectedIndices.Count > 0);
      // Greys the grid background when it is disabled, matching the Control colour the designer
      // gives it at start.
      prpParams.ViewBackColor = prpParams.Enabled
        ? SystemColors.Window
        : SystemColors.Control;

      // Enable the Execute button
      btnExecute.Enabled = CanExecuteNow();
    }

    /// <summary>
    /// True only when a method is selected and its holder yields exactly one valid argument per
    /// parameter, in the same order as the parameters.
    /// </summary>
    private bool CanExecuteNow()
    {
      // First get the selected method
      IMethod method = this.SelectedMethod;

      // If there's no method selected then we shouldn't be able to execute
      if (method == null)
        return false;

      // Get the methods parameters
      List<IParameter> parameters = method.Parameters;
      // Null parameters count as none. A method with no parameters and no arguments (0 == 0) can
      // therefore execute.
      if (parameters == null)
        parameters = new List<IParameter>();

      // Get the arguments that will be used in the execution
      List<IArgument> arguments = GetArguments();

      // If the arguments don't match the parameters then we can't execute
      if (arguments.Count != parameters.Count)
        return false;

      // Check all of the arguments to see if they are valid
      for (int i = 0; i < arguments.Count; i++)
      {
        // Ensure the parameters match
        IArgument arg = arguments[i];
        // This is a reference comparison by position, so each argument must carry the very
        // parameter object found at that index.
        if (arg.Parameter != parameters[i])
          return false;

        // Check the argument to see if it is valid
        if (!arg.IsValid)
          return false;
      }

      // We can execute!
      return true;
    }

    private void OpenModule(string path)
    {
      string filename = Path.GetFileName(path);

      // On any failure this method returns before assigning _module. The previously opened module
      // and its lists stay as they were.
      IModule module = null;
      string failedReason = null;
      try
      {
        // Try and get the module from the manager
        module = _manager.GetModule(path);
      }
      catch (NotPublishedException)
      {
        // If this module is not published use that as the failed reason
        module = null;
        // This fixed text replaces the exception's own message for this case.
        failedReason = "There are no scriptable types in this module.";
      }
      catch (Exception e)
      {
        // Set the module to null and store the failed reason
        module = null;
        failedReason = e.Message;
      }

      // If the module is null then display an error
      if (module == null)
      {
        // Display the error message before leaving
        StringBuilder msg = new StringBuilder();
        msg.Append($"Failed to open module '{filename}'.");

        // If the failed reason exists, expand the message
        if (!string.IsNullOrWhiteSpace(failedReason))
        {
          msg.Append("\r\n\r\nReason:\r\n");
          msg.Append(failedReason);
        }

        // Show the error message to the user
        MessageBox.Show(msg.ToString(), "Failed to open module",
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }

      // If a valid module was returned then store it
      _module = module;
      // The read-only box shows the full path, while the title shows only the file name and two
      // components of the engine version.
      txtModule.Text = Path.GetFullPath(path);
      Text = $"HiveSharp {Factory.EngineVersion.ToString(2)} - {filename}";

      // Notify that the module has changed
      ModuleChanged();

      // Update the state
      UpdateState();
    }

    private void Initialize()
    {
      // Set our initial title
      Text = $"HiveSharp {Factory.EngineVersion.ToString(2)}";

      // Defer the initial size of the form based on the current screen
      Size workingArea = Screen.FromControl(this).WorkingArea.Size;
      // The height is half the screen's working area and the width is twice that. A working area
      // 1040 high gives 520 x 1040.
      Height = workingArea.Height/2;
      Width = Height*2;

      // Create our manager that we can pass to the Executor
      _manager = Factory.CreateManager(new Settings(true));

      // Create our executor to handle the executing of methods
      _executor = new Executor(_manager);

      // Create our history to handle the tracking
      _history = UsageHistory.Load();

      // If a module was provided to open, open it now
      if (_options != null && !string.IsNullOrEmpty(_options.Module))
        OpenModule(_options.Module);
    }

    /// <summary>
    /// Builds a row whose sub-items must follow the column order: title (falling back to the name),
    /// description, name and published flag.
    /// </summary>
    private ListViewItem CreateListItem(ITaggedObject obj)
    {
      // Create the initial list item for the class
      ListViewItem item = new ListViewItem(
        string.IsNullOrWhiteSpace(obj.Title)
          ? obj.Name
          : obj.Title);

      // I'd like to do this via IToolTipItem however the user
      // won't be expecting ToolTips to be showing when they 
      // look over the Description column
      if (!string.IsNullOrWhiteSpace(obj.Description))
        item.ToolTipText = obj.Description;

      // Set the correct image for this class/method
      if (obj is IClass)
        item.ImageIndex = (obj.IsPublished ? 0 : 1);
      else if (obj is IMethod)
        item.ImageIndex = (obj.IsPublished ? 2 : 3);

      // Store the IClass with the list item
      item.Tag = obj;

      // Create the sub-items for the list item
      ListViewItem.ListViewSubItem colDescription
        = new ListViewItem.ListViewSubItem(item,
          string.IsNullOrWhiteSpace(obj.Description)
            ? string.Empty
            : obj.Description);
      item.SubItems.Add(colDescription);

      // Create the sub-items for the list item
      ListViewItem.ListViewSubItem colName
        = new ListViewItem.ListViewSubItem(item, obj.Name);
      item.SubItems.Add(colName);

      // Create the sub-items for the list item
      ListViewItem.ListViewSubItem colPublished
        = new ListViewItem.ListViewSubItem(item, obj.IsPublished
          ? "Yes"
          : "No");
      item.SubItems.Add(colPublished);

      return item;
    }

    /// <summary>
    /// Clearing the class list removes the selection, so the ClassChanged → MethodChanged cascade
    /// empties the methods and the parameter grid too.
    /// </summary>
    private void ModuleChanged()
    {
      // Clear our class list
      lstCls.Items.Clear();

      // If the module is valid, process it
      if (_module != null)
      {
        // Add all our published classes to the list
        foreach (IClass cls in _module.Classes)
        {
          ListViewItem item = CreateListItem(cls);
          if (item != null)
            lstCls.Items.Add(item);
        }
      }

      // Send a notification that class selection changed
      ClassChanged();
    }

    private void ClassChanged()
    {
      // Clear our method list
      lstMethod.Items.Clear();

      // Add the published methods this class
      IClass cls = this.SelectedClass;
      if (cls != null)
      {
        foreach (IMethod method in cls.Methods)
        {
          ListViewItem item = CreateListItem(method);
          if (item != null)
            lstMethod.Items.Add(item);
        }
      }

      // Send the method changed notification
      MethodChanged();
    }

    private void MethodChanged()
    {
      // First get the selected method
      IMethod method = this.SelectedMethod;

      // If we have a selected method then setup our properties
      if (method == null)
      {
        prpParams.SelectedObject = null;
      }
      else
      {
        // Create the parameter holder
        ParameterHolder holder = new ParameterHolder(_history, method);
        holder.ArgumentsChanged += ParameterHolder_ArgumentsChanged;

        // Set the object on the property grid
        prpParams.SelectedObject = holder;
      }

      // Update the state
      UpdateState();
    }

    private void ParameterHolder_ArgumentsChanged(ParameterHolder paramHolder)
    {
      UpdateState();
    }

    private void lstCls_SelectedIndexChanged(object sender, EventArgs e)
    {
      ClassChanged();
    }

    private void lstMethod_SelectedIndexChanged(object sender, EventArgs e)
    {
      MethodChanged();
    }

    /// <summary>
    /// MultiSelect is off in both lists, so the first selected item is the only one.
    /// </summary>
    private IClass SelectedClass => (lstCls.SelectedItems.Count == 0
      ? null
      : lstCls.SelectedItems[0].Tag as IClass);

    private IMethod SelectedMethod => (lstMethod.SelectedItems.Count == 0
      ? null
      : lstMethod.SelectedItems[0].Tag as IMethod);

    /// <summary>
    /// Yields null when no method is selected, even if the grid still holds an object.
    /// </summary>
    private ParameterHolder CurrentParameterHolder =>
      // Ensure that a method is selected, and the parameters have been populated
      (this.SelectedMethod == null || prpParams.SelectedObject == null)
        ? null
        : prpParams.SelectedObject as ParameterHolder;

    /// <summary>
    /// This never returns null. An empty list stands for "no holder".
    /// </summary>
    private List<IArgument> GetArguments()
    {
      // Get our parameter holder and use it to get the arguments
      List<IArgument> arguments = CurrentParameterHolder?.GetArguments();
      if (arguments == null)
        arguments = new List<IArgument>();
      return arguments;
    }

    /// <summary>
    /// Disposing the history flushes it. Setting the field to null keeps this from happening twice.
    /// </summary>
    private void OnFormClosed(object sender, FormClosedEventArgs e)
    {
      // We want to flush the history on closed
      if (_history != null)
      {
        _history.Dispose();
        _history = null;
      }
    }

    /// <summary>
    /// Only called after a successful launch. It records each argument's value as the latest for
    /// its parameter, so the next holder for this method starts from those values.
    /// </summary>
    private void UpdateHistory(IMethod method, List<IArgument> arguments)
    {
      // Reload the history
      _history = UsageHistory.Load();

      // First get the method history
      MethodUsage mu = (_history == null ? null : _history.GetMethodUsage(method, true));
      if (mu != null)
      {
        // Now that we have the last settings, update the parameter values that we have
        foreach (IArgument arg in arguments)
          mu.SetLatestParameterValue(arg.Parameter, arg.Value);
      }

      // Save the history off
      _history.Save();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExecutionForm));
      this.tableLayout = new System.Windows.Forms.TableLayoutPanel();
      this.pnlTopLeft = new System.Windows.Forms.Panel();
      this.lstCls = new System.Windows.Forms.ListView();
      this.imlLists = new System.Windows.Forms.ImageList(this.components);
      this.label2 = new System.Windows.Forms.Label();
      this.pnlBottomLeft = new System.Windows.Forms.Panel();
      this.lstMethod = new System.Windows.Forms.ListView();
      this.label1 = new System.Windows.Forms.Label();
      this.pnlRight = new System.Windows.Forms.Panel();
      this.label3 = new System.Windows.Forms.Label();
      this.prpParams = new System.Windows.Forms.PropertyGrid();
      this.pnlToolbarLeft = new System.Windows.Forms.Panel();
      this.btnOpen = new System.Windows.Forms.Button();
      this.txtModule = new System.Windows.Forms.TextBox();
      this.label4 = new System.Windows.Forms.Label();
      this.pnlToolbarRight = new System.Windows.Forms.Panel();
      this.btnExecute = new System.Windows.Forms.Button();
      this.colClassName = new System.Windows.Forms.ColumnHeader();
      this.colClassDescription = new System.Windows.Forms.ColumnHeader();
      this.colClassShortName = new System.Windows.Forms.ColumnHeader();
      this.colMethodName = new System.Windows.Forms.ColumnHeader();
      this.colMethodDescription = new System.Windows.Forms.ColumnHeader();
      this.colMethodShortName = new System.Windows.Forms.ColumnHeader();
      this.colClassPublished = new System.Windows.Forms.ColumnHeader();
      this.colMethodPublished = new System.Windows.Forms.ColumnHeader();
      this.tableLayout.SuspendLayout();
      this.pnlTopLeft.SuspendLayout();
      this.pnlBottomLeft.SuspendLayout();
      this.pnlRight.SuspendLayout();
      this.pnlToolbarLeft.SuspendLayout();
      this.pnlToolbarRight.SuspendLayout();
      this.SuspendLayout();
      // 
      // colClassName
      // 
      this.colClassName.Text = "Class";
      // 
      // colClassDescription
      // 
      this.colClassDescription.Text = "Description";
      this.colClassDescription.Width = 80;
      // 
      // colClassShortName
      // 
      this.colClassShortName.Text = "Short Name";
      this.colClassShortName.Width = 80;
      // 
      // colMethodName
      // 
      this.colMethodName.Text = "Method";
      // 
      // colMethodDescription
      // 
      this.colMethodDescription.Text = "Description";
      this.colMethodDescription.Width = 80;
      // 
      // colMethodShortName
      // 
      this.colMethodShortName.Text = "Short Name";
      this.colMethodShortName.Width = 80;
      // 
      // colClassPublished
      // 
      this.colClassPublished.Text = "Published";
      this.colClassPublished.Width = 80;
      // 
      // colMethodPublished
      // 
      this.colMethodPublished.Text = "Published";
      this.colMethodPublished.Width = 80;
      // 
      // tableLayout
      // 
      this.tableLayout.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.tableLayout.ColumnCount = 2;
      this.tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
      this.tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
      this.tableLayout.Controls.Add(this.pnlTopLeft, 0, 1);
      this.tableLayout.Controls.Add(this.pnlBottomLeft, 0, 2);
      this.tableLayout.Controls.Add(this.pnlRight, 1, 1);
      this.tableLayout.Controls.Add(this.pnlToolbarLeft, 0, 0);
      this.tableLayout.Controls.Add(this.pnlToolbarRight, 1, 0);
      this.tableLayout.Location = new System.Drawing.Point(0, 0);
      this.tableLayout.Name = "tableLayout";
      this.tableLayout.RowCount = 3;
      this.tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
      this.tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
      this.tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
      this.tableLayout.Size = new System.Drawing.Size(845, 498);
      this.tableLayout.TabIndex = 0;
      // 
      // pnlTopLeft
      // 
      this.pnlTopLeft.Controls.Add(this.lstCls);
      this.pnlTopLeft.Controls.Add(this.label2);
      this.pnlTopLeft.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlTopLeft.Location = new System.Drawing.Point(3, 43);
      this.pnlTopLeft.Name = "pnlTopLeft";
      this.pnlTopLeft.Size = new System.Drawing.Size(501, 177);
      this.pnlTopLeft.TabIndex = 0;
      // 
      // lstCls
      // 
      this.lstCls.Activation = System.Windows.Forms.ItemActivation.OneClick;
      this.lstCls.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.lstCls.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colClassName,
            this.colClassDescription,
            this.colClassShortName,
            this.colClassPublished});
      this.lstCls.Enabled = false;
      this.lstCls.FullRowSelect = true;
      this.lstCls.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.lstCls.HideSelection = false;
      this.lstCls.Location = new System.Drawing.Point(0, 17);
      this.lstCls.MultiSelect = false;
      this.lstCls.Name = "lstCls";
      this.lstCls.ShowGroups = false;
      this.lstCls.ShowItemToolTips = true;
      this.lstCls.Size = new System.Drawing.Size(501, 160);
      this.lstCls.SmallImageList = this.imlLists;
      this.lstCls.TabIndex = 2;
      this.lstCls.UseCompatibleStateImageBehavior = false;
      this.lstCls.View = System.Windows.Forms.View.Details;
      this.lstCls.SelectedIndexChanged += new System.EventHandler(this.lstCls_SelectedIndexChanged);
      // 
      // imlLists
      // 
      this.imlLists.ImageStream = ((System.Windows.Forms.ImageListStreamer) (resources.GetObject("imlLists.ImageStream")));
      this.imlLists.TransparentColor = System.Drawing.Color.Transparent;
      this.imlLists.Images.SetKeyName(0, "good16.png");
      this.imlLists.Images.SetKeyName(1, "bad16.png");
      this.imlLists.Images.SetKeyName(2, "execute_good16.png");
      this.imlLists.Images.SetKeyName(3, "execute_bad16.png");
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(0, 0);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(94, 13);
      this.label2.TabIndex = 1;
      this.label2.Text = "Classes in module:";
      // 
      // pnlBottomLeft
      // 
      this.pnlBottomLeft.Controls.Add(this.lstMethod);
      this.pnlBottomLeft.Controls.Add(this.label1);
      this.pnlBottomLeft.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlBottomLeft.Location = new System.Drawing.Point(3, 226);
      this.pnlBottomLeft.Name = "pnlBottomLeft";
      this.pnlBottomLeft.Size = new System.Drawing.Size(501, 269);
      this.pnlBottomLeft.TabIndex = 1;
      // 
      // lstMethod
      // 
      this.lstMethod.Activation = System.Windows.Forms.ItemActivation.OneClick;
      this.lstMethod.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.lstMethod.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colMethodName,
            this.colMethodDescription,
            this.colMethodShortName,
            this.colMethodPublished});
      this.lstMethod.Enabled = false;
      this.lstMethod.FullRowSelect = true;
      this.lstMethod.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.lstMethod.HideSelection = false;
      this.lstMethod.Location = new System.Drawing.Point(0, 20);
      this.lstMethod.MultiSelect = false;
      this.lstMethod.Name = "lstMethod";
      this.lstMethod.ShowGroups = false;
      this.lstMethod.ShowItemToolTips = true;
      this.lstMethod.Size = new System.Drawing.Size(501, 249);
      this.lstMethod.SmallImageList = this.imlLists;
      this.lstMethod.TabIndex = 1;
      this.lstMethod.UseCompatibleStateImageBehavior = false;
      this.lstMethod.View = System.Windows.Forms.View.Details;
      this.lstMethod.SelectedIndexChanged += new System.EventHandler(this.lstMethod_SelectedIndexChanged);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(0, 3);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(132, 13);
      this.label1.TabIndex = 0;
      this.label1.Text = "Methods in selected class:";
      // 
      // pnlRight
      // 
      this.pnlRight.Controls.Add(this.label3);
      this.pnlRight.Controls.Add(this.prpParams);
      this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlRight.Location = new System.Drawing.Point(510, 43);
      this.pnlRight.Name = "pnlRight";
      this.tableLayout.SetRowSpan(this.pnlRight, 2);
      this.pnlRight.Size = new System.Drawing.Size(332, 452);
      this.pnlRight.TabIndex = 2;
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(0, 1);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(156, 13);
      this.label3.TabIndex = 2;
      this.label3.Text = "Parameters of selected method:";
      // 
      // prpParams
      // 
      this.prpParams.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.prpParams.Enabled = false;
      this.prpParams.Location = new System.Drawing.Point(3, 17);
      this.prpParams.Name = "prpParams";
      this.prpParams.PropertySort = System.Windows.Forms.PropertySort.NoSort;
      this.prpParams.Size = new System.Drawing.Size(329, 435);
      this.prpParams.TabIndex = 0;
      this.prpParams.ToolbarVisible = false;
      this.prpParams.ViewBackColor = System.Drawing.SystemColors.Control;
      // 
      // pnlToolbarLeft
      // 
      this.pnlToolbarLeft.Controls.Add(this.btnOpen);
      this.pnlToolbarLeft.Controls.Add(this.txtModule);
      this.pnlToolbarLeft.Controls.Add(this.label4);
      this.pnlToolbarLeft.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlToolbarLeft.Location = new System.Drawing.Point(3, 3);
      this.pnlToolbarLeft.Name = "pnlToolbarLeft";
      this.pnlToolbarLeft.Size = new System.Drawing.Size(501, 34);
      this.pnlToolbarLeft.TabIndex = 3;
      // 
      // btnOpen
      // 
      this.btnOpen.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnOpen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.btnOpen.FlatAppearance.BorderSize = 0;
      this.btnOpen.Image = global::HiveSharp.UI.Properties.Resources.open24;
      this.btnOpen.Location = new System.Drawing.Point(477, 5);
      this.btnOpen.Name = "btnOpen";
      this.btnOpen.Size = new System.Drawing.Size(24, 22);
      this.btnOpen.TabIndex = 2;
      this.btnOpen.UseVisualStyleBackColor = true;
      this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
      // 
      // txtModule
      // 
      this.txtModule.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.txtModule.Location = new System.Drawing.Point(47, 6);
      this.txtModule.Name = "txtModule";
      this.txtModule.ReadOnly = true;
      this.txtModule.Size = new System.Drawing.Size(429, 20);
      this.txtModule.TabIndex = 1;
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(-1, 10);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(45, 13);
      this.label4.TabIndex = 0;
      this.label4.Text = "Module:";
      // 
      // pnlToolbarRight
      // 
      this.pnlToolbarRight.Controls.Add(this.btnExecute);
      this.pnlToolbarRight.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlToolbarRight.Location = new System.Drawing.Point(510, 3);
      this.pnlToolbarRight.Name = "pnlToolbarRight";
      this.pnlToolbarRight.Size = new System.Drawing.Size(332, 34);
      this.pnlToolbarRight.TabIndex = 4;
      // 
      // btnExecute
      // 
      this.btnExecute.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnExecute.Image = global::HiveSharp.UI.Properties.Resources.execute24;
      this.btnExecute.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnExecute.Location = new System.Drawing.Point(220, 0);
      this.btnExecute.Name = "btnExecute";
      this.btnExecute.Size = new System.Drawing.Size(112, 34);
      this.btnExecute.TabIndex = 0;
      this.btnExecute.Text = "    Execute";
      this.btnExecute.UseVisualStyleBackColor = true;
      this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
      this.btnExecute.MouseEnter += new System.EventHandler(this.btnExecute_MouseEnter);
      // 
      // ExecutionForm
      // 
      this.AcceptButton = this.btnExecute;
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(845, 498);
      this.Controls.Add(this.tableLayout);
      this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
      this.Name = "ExecutionForm";
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.Text = "HiveSharp";
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
      this.Resize += new System.EventHandler(this.OnResize);
      this.tableLayout.ResumeLayout(false);
      this.pnlTopLeft.ResumeLayout(false);
      this.pnlTopLeft.PerformLayout();
      this.pnlBottomLeft.ResumeLayout(false);
      this.pnlBottomLeft.PerformLayout();
      this.pnlRight.ResumeLayout(false);
      this.pnlRight.PerformLayout();
      this.pnlToolbarLeft.ResumeLayout(false);
      this.pnlToolbarLeft.PerformLayout();
      this.pnlToolbarRight.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TableLayoutPanel tableLayout;
    private System.Windows.Forms.Panel pnlTopLeft;
    private System.Windows.Forms.Panel pnlBottomLeft;
    private System.Windows.Forms.Panel pnlRight;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.ListView lstCls;
    private System.Windows.Forms.ColumnHeader colClassName;
    private System.Windows.Forms.ColumnHeader colClassDescription;
    private System.Windows.Forms.ColumnHeader colClassShortName;
    private System.Windows.Forms.ListView lstMethod;
    private System.Windows.Forms.ColumnHeader colMethodName;
    private System.Windows.Forms.ColumnHeader colMethodDescription;
    private System.Windows.Forms.ColumnHeader colMethodShortName;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.PropertyGrid prpParams;
    private System.Windows.Forms.Panel pnlToolbarLeft;
    private System.Windows.Forms.Panel pnlToolbarRight;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Button btnOpen;
    private System.Windows.Forms.TextBox txtModule;
    private System.Windows.Forms.Button btnExecute;
    private System.Windows.Forms.ImageList imlLists;
    private System.Windows.Forms.ColumnHeader colClassPublished;
    private System.Windows.Forms.ColumnHeader colMethodPublished;
  }
}
