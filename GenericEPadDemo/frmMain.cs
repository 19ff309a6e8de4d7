using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Interlink.ePad.ePadCore;
using Interlink.ePad.ePadVision;

namespace GenericEPadDemo
{
				/// <summary>
				/// Summary description for frmMain.
				/// </summary>
				public class frmMain : System.Windows.Forms.Form
				{
								private AxGIIEPADLib.AxGIIEPad axGIIEPad1;
								private System.Windows.Forms.Button cmdOpenDevice;
								private System.Windows.Forms.Button cmdClear;
								private System.Windows.Forms.Button cmdReset;
								private System.Windows.Forms.ComboBox cmbDeviceList;
								private System.Windows.Forms.ComboBox cmbDeviceNum;
								private System.Windows.Forms.Label lblInfo;
								private System.Windows.Forms.PictureBox picSignature;
								/// <summary>
								/// Required designer variable.
								/// </summary>
								private System.ComponentModel.Container components;
								//---------CUSTOM VARIABLE DECLARATIONS
								private bool g_fConnected;
								private bool g_fOpened;
								private long g_xMin;
								private long g_xMax;
								private long g_yMin;
								private long g_yMax;
								/// <summary>
								/// True until the pen touches down, and set again on every pen-up.
								/// </summary>
								private bool g_fFirstTouch;
								private long g_lastX;
								private long g_lastY;
								private string g_sExclusiveCmd = "";
								/// <summary>
								/// Only "1" makes ClickFor_cmdOpenDevice send the exclusive
								/// command.
								/// </summary>
								private string g_sOpenVal = "";
								private string g_strGUID = "";
								private System.Windows.Forms.CheckBox chkExclusive;
								/// <summary>
								/// Only index 0 is consulted, for the RS232 check.
								/// </summary>
								private string[] g_EpadNames = new string[4];
				private System.Drawing.Graphics g_PicGraphics;
				private ePadVision vis;
				/// <summary>
				/// Index of the ePadVision entry in cmbDeviceList.
				/// </summary>
				private int g_visIndx = -1;  //-1 means doesn't exist
				private bool g_useVision = false;
				public frmMain()
				{
								//
								// Required for Windows Form Designer support
								//
								InitializeComponent();
				}

				/// <summary>
				/// Clean up any resources being used.
				/// </summary>
				protected override void Dispose( bool disposing )
				{
								if( disposing )
								{
												if (components != null) 
												{
																components.Dispose();
												}
								}
								base.Dispose( disposing );
				}

				#region Windows Form Designer generated code
				/// <summary>
				/// Required method for Designer support - do not modify
				/// the contents of this method with the code editor.
				/// </summary>
				private void InitializeComponent()
				{
								System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
								this.axGIIEPad1 = new AxGIIEPADLib.AxGIIEPad();
								this.cmdOpenDevice = new System.Windows.Forms.Button();
								this.cmdClear = new System.Windows.Forms.Button();
								this.cmdReset = new System.Windows.Forms.Button();
								this.cmbDeviceList = new System.Windows.Forms.ComboBox();
								this.cmbDeviceNum = new System.Windows.Forms.ComboBox();
								this.chkExclusive = new System.Windows.Forms.CheckBox();
								this.lblInfo = new System.Windows.Forms.Label();
								this.picSignature = new System.Windows.Forms.PictureBox();
				((System.ComponentModel.ISupportInitialize)(this.axGIIEPad1)).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this.picSignature)).BeginInit();
				this.SuspendLayout();
				this.axGIIEPad1.Enabled = true;
				this.axGIIEPad1.Location = new System.Drawing.Point(64, 336);
				this.axGIIEPad1.Name = "axGIIEPad1";
				this.axGIIEPad1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axGIIEPad1.OcxState")));
				this.axGIIEPad1.Size = new System.Drawing.Size(16, 15);
				this.axGIIEPad1.TabIndex = 0;
				this.axGIIEPad1.PadData += new AxGIIEPADLib._DGIIEPadEvents_PadDataEventHandler(this.axGIIEPad1_PadData);
				// 
				// cmdOpenDevice
				// 
				this.cmdOpenDevice.Location = new System.Drawing.Point(424, 120);
				this.cmdOpenDevice.Name = "cmdOpenDevice";
				this.cmdOpenDevice.Size = new System.Drawing.Size(153, 25);
				this.cmdOpenDevice.TabIndex = 1;
				this.cmdOpenDevice.Text = "Select Provider";
				this.cmdOpenDevice.Click += new System.EventHandler(this.cmdOpenDevice_Click);
				// 
				// cmdClear
				// 
				this.cmdClear.Location = new System.Drawing.Point(40, 120);
				this.cmdClear.Name = "cmdClear";
				this.cmdClear.Size = new System.Drawing.Size(65, 25);
				this.cmdClear.TabIndex = 2;
				this.cmdClear.Text = "Clear";
				this.cmdClear.Click += new System.EventHandler(this.cmdClear_Click);
				// 
				// cmdReset
				// 
				this.cmdReset.Enabled = false;
				this.cmdReset.Location = new System.Drawing.Point(256, 120);
				this.cmdReset.Name = "cmdReset";
				this.cmdReset.Size = new System.Drawing.Size(153, 25);
				this.cmdReset.TabIndex = 3;
				this.cmdReset.Text = "Reset Selection";
				this.cmdReset.Click += new System.EventHandler(this.cmdReset_Click);
				// 
				// cmbDeviceList
				// 
				this.cmbDeviceList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.cmbDeviceList.Location = new System.Drawing.Point(8, 40);
				this.cmbDeviceList.Name = "cmbDeviceList";
				this.cmbDeviceList.Size = new System.Drawing.Size(569, 21);
				this.cmbDeviceList.TabIndex = 4;
				this.cmbDeviceList.SelectedIndexChanged += new System.EventHandler(this.cmbDeviceList_SelectedIndexChanged);
				// 
				// cmbDeviceNum
				// 
				this.cmbDeviceNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.cmbDeviceNum.Enabled = false;
				this.cmbDeviceNum.Location = new System.Drawing.Point(496, 72);
				this.cmbDeviceNum.Name = "cmbDeviceNum";
				this.cmbDeviceNum.Size = new System.Drawing.Size(81, 21);
				this.cmbDeviceNum.TabIndex = 5;
				// 
				// chkExclusive
				// 
				this.chkExclusive.Enabled = false;
				this.chkExclusive.Location = new System.Drawing.Point(336, 64);
				this.chkExclusive.Name = "chkExclusive";
				this.chkExclusive.Size = new System.Drawing.Size(118, 33);
				this.chkExclusive.TabIndex = 6;
				this.chkExclusive.Text = "Exclusive Open";
				this.chkExclusive.CheckedChanged += new System.EventHandler(this.chkExclusive_CheckedChanged);
				// 
				// lblInfo
				// 
				this.lblInfo.Location = new System.Drawing.Point(8, 72);
				this.lblInfo.Name = "lblInfo";
				this.lblInfo.Size = new System.Drawing.Size(233, 17);
				this.lblInfo.TabIndex = 7;
				this.lblInfo.Text = "Info area";
				// 
				// picSignature
				// 
				this.picSignature.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
				this.picSignature.Location = new System.Drawing.Point(40, 160);
				this.picSignature.Name = "picSignature";
				this.picSignature.Size = new System.Drawing.Size(201, 145);
				this.picSignature.TabIndex = 8;
				this.picSignature.TabStop = false;
				// 
				// frmMain
				// 
				this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
				this.ClientSize = new System.Drawing.Size(591, 373);
				this.Controls.Add(this.picSignature);
				this.Controls.Add(this.lblInfo);
				this.Controls.Add(this.chkExclusive);
				this.Controls.Add(this.cmbDeviceNum);
				this.Controls.Add(this.cmbDeviceList);
				this.Controls.Add(this.cmdReset);
				this.Controls.Add(this.cmdClear);
				this.Controls.Add(this.cmdOpenDevice);
				this.Controls.Add(this.axGIIEPad1);
				this.Name = "frmMain";
				this.Text = "Generic EPad Test Utility";
				this.Load += new System.EventHandler(this.frmMain_Load);
				this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
				this.Resize += new System.EventHandler(this.frmMain_Resize);
				((System.ComponentModel.ISupportInitialize)(this.axGIIEPad1)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.picSignature)).EndInit();
				this.ResumeLayout(false);

				}
				#endregion

				/// <summary>
				/// The main entry point for the application.
				/// </summary>
				[STAThread]
				static void Main() 
				{
								// Hosting the ActiveX control needs the STA thread that the
								// attribute sets.
								Application.Run(new frmMain());
				}
        
				private void cmdClear_Click(object sender, System.EventArgs e)
				{
								g_PicGraphics.Clear(picSignature.BackColor);
				}

				private void chkExclusive_CheckedChanged(object sender, System.EventArgs e)
				{
								// "1" asks for an exclusive open; "2" and the "0" set at load do
								// not.
								g_sOpenVal = chkExclusive.Checked ? "1" : "2";
								
				}

				/// <summary>
				/// Text holding "RS232" after its first character hides the exclusive option; other
				/// providers show it. The box is unchecked on every change.
				/// </summary>
				private void cmbDeviceList_SelectedIndexChanged(object sender, System.EventArgs e)
				{
								//---check to make sure item is selected
								if (cmbDeviceList.SelectedIndex != -1)
								{	
												//---get the selected item
												g_strGUID = cmbDeviceList.Items[cmbDeviceList.SelectedIndex].ToString();

												//---is this RS232?
												if (g_strGUID.IndexOf(g_EpadNames[0]) > 0)
												{
																//---NOT visible
																chkExclusive.Visible = false;
												}
												else
												{
																//---Visible
																chkExclusive.Visible = true;

																//---enable
																chkExclusive.Enabled = true;
												}

												//---un-check
												chkExclusive.Checked = false;
								}
				}

				private void cmdOpenDevice_Click(object sender, System.EventArgs e)
				{
								ClickFor_cmdOpenDevice();
				}

				/// <summary>
				/// Forcing both flags true sends ClickFor_cmdOpenDevice into its teardown branch
				/// whatever the state, returning the form to provider selection with a
				/// non-exclusive open value.
				/// </summary>
				private void cmdReset_Click(object sender, System.EventArgs e)
				{
								g_fConnected = true;
								g_fOpened = true;
								chkExclusive.Enabled = true;
								chkExclusive.Checked = false;
								g_sOpenVal = "2";
								ClickFor_cmdOpenDevice();
				}

				/// <summary>
				/// ActiveX providers fill the list first, then the ePadVision provider if it
				/// reports a description. Selecting index 0 at the end fires
				/// cmbDeviceList_SelectedIndexChanged.
				/// </summary>
				private void frmMain_Load(object sender, System.EventArgs e)
				{
								//---CREATE A GRAPHIC OBJECT ON THE SIGNATURE PICTURE BOX
								g_PicGraphics = picSignature.CreateGraphics();

								//---INITIALIZE FLAGS
								g_fConnected = false;
								g_fOpened = false;
								g_fFirstTouch = true;

								//---DISABLE ALL BUTTONS
								cmdClear.Enabled = false;

								//---SET-UP FOR THE EXLUSIVE OPEN (IF AVAILABLE)
								g_sExclusiveCmd = "exclusiveOpen";

								//---SETUP DEFAULTS
								g_sOpenVal = "0";
								cmbDeviceList.SelectedIndex = -1;
								cmbDeviceNum.SelectedIndex = -1;
						
								//--GENERIC EPAD NAMES  (if not using length to check)
								g_EpadNames[0] = "RS232";
								g_EpadNames[1] = "USB";
								g_EpadNames[2] = "Wedge";
								g_EpadNames[3] = "ePadID";

								//---GET INFO FOR DEVICE PROVIDERS/CLASS
								long iProviders;
								iProviders = axGIIEPad1.GetNumProviders();
								long i = 0;
								vis = new ePadVision();
				vis.SignatureDataEvent += new SignatureDataDelegate(this.SignatureDataHandler);
								g_visIndx = -1;
								g_useVision = false;
								string strGUID; 
								string sDesc;
								// Convert.ToInt16 requires provider indices to fit in Int16.
								for (i = 0; i < iProviders; i++)
								{
												//---GET PROVIDER GUID (CLASS ID)
												strGUID = axGIIEPad1.GetProviderClassID(Convert.ToInt16(i));
												//---GET DESCRIPTION OF PROVIDER ACCORDING TO GUID
												sDesc = axGIIEPad1.GetProviderDescription(ref strGUID);
												//---ADD PROVCIDER TO dropdown
												cmbDeviceList.Items.Add(strGUID + " - " + sDesc);
								}
				sDesc = vis.ProviderDescription;
				// A non-empty description is taken to mean ePadVision is available.
				if (sDesc.Length > 0)
				{
				    //this will be vision
								g_visIndx = cmbDeviceList.Items.Add("{AC57EF90-C108-417f-A43B-E01613A93BD5}" + " - " + sDesc);   //CLSID_EMSR_ePad
								// Counted so that a list holding only the vision entry still gets
								// selected.
								iProviders++;
				}
								if (iProviders > 0)
								{
												//--select the first provider
												cmbDeviceList.SelectedIndex = 0; 

								}

				}

				private void frmMain_Resize(object sender, System.EventArgs e)
				{
								ResizePictureBox();

				}

				private void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
				{
								if (g_fOpened)
								{
												//CloseConnection(): closes the connection. 
												//Call this when the connection is no longer needed.
								    if (g_useVision)
								    {
								        vis.Close();
								        g_useVision = false;
								    }
								    else
												  axGIIEPad1.CloseConnection();			
								}
								if (g_fConnected)
								{
												//CloseProvider(): closes the provider. 
												//Call this when you no longer want to use the provider.
												axGIIEPad1.CloseProvider();
								}
				}
				/// <summary>
				/// Same mapping and stroke logic as axGIIEPad1_PadData, for the ePadVision path.
				/// Any nonzero pressure counts as pen down.
				/// </summary>
				private void SignatureDataHandler(int xAxis, int yAxis, int pressure, int timeStamp)
				{
				    long lngX;
				    long lngY;
								    
				    //---horizontal scaling factor
				    lngX = (picSignature.Width * (xAxis - g_xMin)) / (g_xMax - g_xMin);
				    //---vertical scaling factor
				    lngY = (picSignature.Height * (yAxis - g_yMin)) / (g_yMax - g_yMin);
				    
				    System.Drawing.Pen myPen = new System.Drawing.Pen(System.Drawing.Color.Black, 1.0F);

				    if (lngX > picSignature.Width | lngX < 0)
				        System.Windows.Forms.MessageBox.Show("problem");

				    //---Do following if pressure is not zero (it's touching the pad)
				    if (pressure != 0)
				    {
				        // Pen-up sets the flag again so the next stroke does not join the previous
				        // one.
				        if (g_fFirstTouch)
				        {
				            //---draw a signature line
				            g_PicGraphics.DrawLine(myPen, lngX, lngY, lngX, lngY);
				           //---to True the flag
				           g_fFirstTouch = false;
				      }
				        else
				        {
				          //---start connecting the lines to create a signature
				          g_PicGraphics.DrawLine(myPen, g_lastX, g_lastY, lngX, lngY);
				      }
				      
				    }
				    else
						g_fFirstTouch = true;
				    
				    //---remember the coordinates for next time
				    g_lastX = lngX;
				    g_lastY = lngY;
				    myPen.Dispose();
				}

				/// <summary>
				/// Maps pad coordinates into the picture box with long integer division. Example:
				/// width 300, range 0..2000, abs_x 1000 gives 300*1000/2000 = 150. This relies on
				/// the range fields set by an open, since a zero span throws DivideByZeroException.
				/// </summary>
				private void axGIIEPad1_PadData(object sender, AxGIIEPADLib._DGIIEPadEvents_PadDataEvent e)
				{
								long lngX;
								long lngY;
								
								//---horizontal scaling factor
								lngX = (picSignature.Width * (e.abs_x - g_xMin)) / (g_xMax - g_xMin);
								//---vertical scaling factor
								lngY = (picSignature.Height * (e.abs_y - g_yMin)) / (g_yMax - g_yMin);
								
								System.Drawing.Pen myPen = new System.Drawing.Pen(System.Drawing.Color.Black, 1.0F);

								// An out-of-range X only shows a message box for that sample, and
								// the point is still drawn.
								if (lngX > picSignature.Width | lngX < 0)
												System.Windows.Forms.MessageBox.Show("problem");

								//---Do following if pressure is not zero (it's touching the pad)
								if (e.fTouch)
								{
												// A stroke starts with a zero-length line at its
												// first point, and later samples connect from the
												// stored last point. The long arguments pick the
												// float DrawLine overload, since long converts
												// implicitly only to float.
												if (g_fFirstTouch)
												{
																//---draw a signature line
																g_PicGraphics.DrawLine(myPen, lngX, lngY, lngX, lngY);
																//---to True the flag
																g_fFirstTouch = false;
												}
												else
												{
																//---start connecting the lines to create a signature
																g_PicGraphics.DrawLine(myPen, g_lastX, g_lastY, lngX, lngY);
												}

								}
								else
												g_fFirstTouch = true;
								
								//---remember the coordinates for next time
								g_lastX = lngX;
								// Stored on pen-up samples too. The first-touch flag keeps them
								// from being used as a stroke start.
								g_lastY = lngY;
								myPen.Dispose();

				}

				/// <summary>
				/// Acts only while a device is open. Width is half the form width.
				/// </summary>
				private void ResizePictureBox()
				{
								//---Resize the picture box (only while unit is connected)
								if (g_fConnected && g_fOpened == true)
								{
								    double dblX;
								    double dblY;
								    if (g_useVision)
								    {
								        dblX = vis.PadInfo.SignAreaWidthInInch;
								        dblY = vis.PadInfo.signAreaHeightInInch;
								    }
								    else
								    {
								        //---Get the physical size and Min/Max of the device
								        dblX = axGIIEPad1.ConnGetPhysicalX();
								        dblY = axGIIEPad1.ConnGetPhysicalY();
								    }
								    // Skips resizing when either dimension is zero.
								    if (dblX * dblY != 0)
								    {
								        //---Resize picture box
								        picSignature.Width = (this.Width / 2);
								        // Height follows the pad's aspect ratio with integer
								        // division, and Convert.ToInt16 rounds, so dblX counts as
								        // whole inches. Example: a form 600 wide gives width 300;
								        // a 4 x 3 inch pad gives 300*3 = 900, then 900 / 4 = 225.
								        picSignature.Height = System.Convert.ToInt16(picSignature.Width * dblY) / System.Convert.ToInt16(dblX);

								        //---Need a new Graphics Item
								        g_PicGraphics.Dispose();
								        // A Graphics from CreateGraphics keeps the old bounds, so
								        // a new one is made. Its drawing is not retained and
								        // vanishes on repaint.
								        g_PicGraphics = picSignature.CreateGraphics();
								    }
							
								}
				}

				/// <summary>
				/// Three steps driven by g_fConnected and g_fOpened. With neither set it selects a
				/// provider and lists its devices; with only connected set it opens the chosen
				/// device; with both set it closes everything. The button text names the next step.
				/// </summary>
				private void ClickFor_cmdOpenDevice()
				{
				    string info;
				    int device;

								if (g_fConnected == true && g_fOpened == true)
								{
								    if (g_useVision)
								    {
								        vis.Close();
								        g_useVision = false;
								    }
								    else
								    {
								        // The connection is closed before its provider;
								        // frmMain_Closing uses the same order.
								        axGIIEPad1.CloseConnection();
								        axGIIEPad1.CloseProvider();
								    }
												g_PicGraphics.Clear(picSignature.BackColor);
										
												//---FLAGS
												g_fConnected = false;
												g_fOpened = false;

												//---DROPDOWN LISTS
												cmbDeviceList.Enabled = true;
												cmbDeviceNum.Items.Clear();

												//---BUTTONS
												cmdOpenDevice.Text = "Select Provider";
												cmbDeviceList.Enabled = true;
												cmbDeviceNum.Enabled = false;
												cmdOpenDevice.Enabled = true;
												cmdClear.Enabled = false;
												cmdReset.Enabled = false;

												//---LABEL 
												lblInfo.Text = "";
								}
								else if (g_fConnected)
								{
												//---Open Device
												cmdOpenDevice.Enabled = false;

												//---Using an exclusive open will disallow other applications
												//---from using the device while it is opened by this appilcation.
												if (g_sOpenVal == "1"){
												  // Sent before either open call, and only when the
												  // box is checked.
												  axGIIEPad1.SetDebugParam(ref g_sExclusiveCmd, ref g_sOpenVal);
												}
												device = cmbDeviceNum.SelectedIndex;

												if (device != -1)
												{
												    if (g_useVision)
												    {
												        try
												        {
												            vis.Open(device);
												            // Ranges are read after a successful open. The
												            // stroke scaling divides by max minus min.
												            g_xMin = vis.SignatureDataRange.XRange.Min;  //MIN_X
												            g_xMax = vis.SignatureDataRange.XRange.Max;
												            g_yMin = vis.SignatureDataRange.YRange.Min;
												            g_yMax = vis.SignatureDataRange.YRange.Max;

												            //---Set Flags for function
												            g_fOpened = true;

												            //---BUTTON
												            cmdOpenDevice.Text = "---";

												            //---DROPDOWNS
												            cmbDeviceList.Enabled = false;

												            //----LABELS
												            //---Let the user know the device physical size
												            info = "Device is " + System.Convert.ToString(System.Math.Round(vis.PadInfo.SignAreaWidthInInch,2)) + " inches by ";
												            info = info + System.Convert.ToString(System.Math.Round(vis.PadInfo.signAreaHeightInInch,2)) + " inches";
												            lblInfo.Text = info;

												            //----Resize the picture box accordingly
												            ResizePictureBox();

												            //---Disable Exclusive Checkbox
												            cmbDeviceNum.Enabled = false;
												            chkExclusive.Enabled = false;
												        }
												        catch (ePadException)
												        {
												            // A failed open leaves g_fOpened false and the
												            // button disabled, so Reset is the way back.
												            cmdOpenDevice.Enabled = false;
												            System.Windows.Forms.MessageBox.Show("Open failed");
												            return;
												        }
												    }
												    else
												    {
												        if (axGIIEPad1.OpenConnection(Convert.ToInt16(device)) == true)
												        {
												            //---Get the Minimum and Maximum coordinates*
												            //---so that we can fill up the x/y range from 
												            //---zero to signature picw/h*
												            g_xMin = axGIIEPad1.ConnGetDataRangeMinX();
												            g_xMax = axGIIEPad1.ConnGetDataRangeMaxX();
												            g_yMin = axGIIEPad1.ConnGetDataRangeMinY();
												            g_yMax = axGIIEPad1.ConnGetDataRangeMaxY();

												            //---Set Flags for function
												            g_fOpened = true;

												            //---Disable Select Provider and List
												            cmdOpenDevice.Text = "---";
												            cmbDeviceList.Enabled = false;

												            //----Let the user know the device physical size
												            info = "Device is " + Convert.ToString(System.Math.Round(axGIIEPad1.ConnGetPhysicalX(),2)) + " inches by ";
												            info = info + Convert.ToString(System.Math.Round(axGIIEPad1.ConnGetPhysicalY(),2)) + " inches";
												            lblInfo.Text = info;
												            //---Resize the picture box
												            ResizePictureBox();

												            //---Messy clean
												            cmbDeviceNum.Enabled = false;
												            chkExclusive.Enabled = false;

												        }
												        else
												        {
												            // Same as a failed vision open: only Reset leads on.
												            cmdOpenDevice.Enabled = false;
												        }
												    }
												}
												else
												{
												    // With no device selected the button comes back for
												    // another try.
												    cmdOpenDevice.Enabled = true;
												}
								}
								else if (cmbDeviceList.SelectedIndex == g_visIndx)
								{
												//---Select the vision provider and list its devices
												int iDevices = vis.DeviceCount;
												cmbDeviceNum.Items.Clear();
												// Zero devices adds no entries. Names run "Dev -0",
												// "Dev -1", and so on.
												for (long j = 0; j <= iDevices - 1; j++)
												{
																cmbDeviceNum.Items.Add("Dev -" + j.ToString());
												}
												// With no devices nothing changes, so the next click
												// repeats provider selection.
												if (iDevices > 0)
												{
																g_fConnected = true;
																cmbDeviceList.Enabled = false;
																cmdClear.Enabled = true;
																cmdReset.Enabled = true;
																cmbDeviceNum.SelectedIndex = 0;
																cmbDeviceNum.Enabled = true;
																cmdOpenDevice.Text = "Open Device";
																g_useVision = true;
												}
								}
								else if (cmbDeviceList.SelectedIndex != -1)
								{
												//---Select Provider and list its devices
												g_strGUID = cmbDeviceList.Items[cmbDeviceList.SelectedIndex].ToString();
												// The whole item text, GUID plus " - " and
												// description, is passed.
												if (axGIIEPad1.OpenProvider(ref g_strGUID))
												{
																int iDevices = axGIIEPad1.GetNumDevices();
																cmbDeviceNum.Items.Clear();
																for (long j = 0; j <= iDevices - 1; j++)
																{
																				cmbDeviceNum.Items.Add("Dev -" + j.ToString());
																}
																// With no devices the provider is closed again and
																// the flags stay false, so the next click repeats
																// selection.
																if (iDevices > 0)
																{
																				g_fConnected = true;
																				cmbDeviceList.Enabled = false;
																				cmdClear.Enabled = true;
																				cmdReset.Enabled = true;
																				cmbDeviceNum.SelectedIndex = 0;
																				cmbDeviceNum.Enabled = true;
																				cmdOpenDevice.Text = "Open Device";
																}
																else
																{
																				//---no devices, let go of the provider
																				axGIIEPad1.CloseProvider();
																}
												}
								}
				}
		}
}
