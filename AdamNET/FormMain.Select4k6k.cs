/*
 * Handles a tree-view selection by opening a connection to the chosen ADAM module and showing its
 * property panel inside panelMain. The selected node's image index and its parent's image index
 * pick the source of the connection settings: the comSet entry for a COM port node, a row of a
 * dsUserDfd table for a user-defined group, or an AdamInformation entry in adamList. The code then
 * opens a serial AdamCom link, or UDP and TCP AdamSocket connections, checks the module where the
 * branch requires it, and picks the panel form from the module type. Some module families also get
 * channel child nodes built under the selected node first. The branches share the fields adamCom,
 * adamUDP, adamModbus, m_iTimeout, m_sPwdBuf, m_bIsSwitchAccessCtlTab, adamList_Group and the
 * panel fields. Failures are reported through the status bar or a message box, and in several
 * branches the node is switched to the 30/31 image pair.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Text;

using Advantech.Common;
using Advantech.Adam;
using Advantech.AdamForm;

using System.Data;

namespace AdamNET
{
	public partial class FormMain : System.Windows.Forms.Form
	{

		/// <summary>
		/// The outer test reads the node's own image: 8 or 18 for the link elements, 16 for the
		/// other module kind. Inside, the parent's image picks the branch: 2 is a COM port node, 25
		/// is a user-defined group, 4 and 6 are adamList elements, and 8 is a device node under an
		/// Ethernet element. Any other combination does nothing beyond setting the status text and
		/// calling ReleaseAllFormResource.
		/// </summary>
		private void treeViewAfterSelect_4k6k( System.Windows.Forms.TreeNode e )
		{
			// Used as the loop counter for every channel-node loop. In the adamList branches it
			// also holds the list index that is passed to ReInitialize.
			int i;
			// Each panel is first stored in its typed field and then copied here, because a ref
			// argument must match the parameter type exactly and ScrollBarEnable takes the panel
			// as ref Form.
			Form frmPanel;

			// Branches that fail through the status bar overwrite this text, so it only survives a
			// successful path or a failure that is reported by message box.
			statusBarMain.Text = "It is ready!";

            // Called before any new link is opened or panel is built, on every path, including the
            // paths that return early.
            ReleaseAllFormResource();

            if (e.ImageIndex == 8 || e.ImageIndex == 18)	// selectedImage == newLinkM || newLinkC
			{
				// The COM port number comes from the parent node's Tag and the module address from
				// this node's Tag. Both go through Convert.ToInt32, so a Tag that is not numeric
				// throws.
				if (e.Parent.ImageIndex == 2)	// COM port's image
				{
					int port = System.Convert.ToInt32(e.Parent.Tag);
					int address = System.Convert.ToInt32(e.Tag);

					// The new AdamCom replaces the shared adamCom field. Each panel constructor
					// below receives that field by ref.
					adamCom = new AdamCom( port );
					// If the port cannot be opened, nothing below runs and only the message box at
					// the end of this branch reports the failure.
					if ( adamCom.OpenComPort() )
					{
						// The checksum mode follows the node's image: 8 turns checksums off, and
						// 18, the only other image that reaches this point, turns them on.
						if ( e.ImageIndex == 8 )	// NewLinkM
						{
						    adamCom.Checksum = false;
						}
						else						// NewLinkC
						{
						    adamCom.Checksum = true;
						}

						// The port state is read from the comSet entry found through GetPortNum().
						// The timeout here and the scan interval in the cases below are read
						// through port.
						adamCom.SetComPortState( comSet[adamCom.GetPortNum()].Baudrate, comSet[adamCom.GetPortNum()].Databits, comSet[adamCom.GetPortNum()].Parity, comSet[adamCom.GetPortNum()].Stopbits );	// Set port property
						adamCom.SetComPortTimeout( comSet[port].Timeout, comSet[port].Timeout, 0, comSet[port].Timeout, 0 );	// Set comport timeout

						// Removes existing children before any channel nodes are rebuilt, so
						// selecting the same node again does not duplicate them.
						e.Nodes.Clear();

						// Get adam type
						Adam4000Type Adam4000 = GetAdam4000Type(e.Text);

						// The module type comes from the node's text. Each case follows the same
						// order: build the panel with the status bar, tree, port, address, exact
						// type, the port's scan interval and the window size, store it in its
						// field, hand it to ScrollBarEnable, and Show it. Cases that are grouped
						// share one panel class, which still receives the exact type.
						switch( Adam4000 )
						{
							case Adam4000Type.Adam4011:
							case Adam4000Type.Adam4011D:
							case Adam4000Type.Adam4012:
							case Adam4000Type.Adam4013:
								frmAdam4011_12_13 = new FormAdam4011_12_13(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, comSet[port].ScanInterval, Width, Height);
								frmPanel = frmAdam4011_12_13;
								panelMain.ScrollBarEnable( ref frmPanel );
								frmAdam4011_12_13.Show();
								
								break;
							case Adam4000Type.Adam4015:
							case Adam4000Type.Adam4015T:
								frmAdam4015_15T = new FormAdam4015_15T(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, comSet[port].ScanInterval, Width, Height);
								frmPanel = frmAdam4015_15T;
								panelMain.ScrollBarEnable( ref frmPanel );
								frmAdam4015_15T.Show();
								
								break;
							case Adam4000Type.Adam4016:
								frmAdam4016 = new FormAdam4016(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, comSet[port].ScanInterval, Width, Height);
								frmPanel = frmAdam4016;
								panelMain.ScrollBarEnable( ref frmPanel );
								frmAdam4016.Show();

								break;
							case Adam4000Type.Adam4017:
							case Adam4000Type.Adam4018:
								frmAdam4017_18 = new FormAdam4017_18(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, comSet[port].ScanInterval, Width, Height);
								frmPanel = frmAdam4017_18;
								panelMain.ScrollBarEnable( ref frmPanel );
								frmAdam4017_18.Show();

								break;
							case Adam4000Type.Adam4017P:
							case Adam4000Type.Adam4018P:
								frmAdam4017P_18P = new FormAdam4017P_18P(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, comSet[port].ScanInterval, Width, Height);
								frmPanel = frmAdam4017P_18P;
								panelMain.ScrollBarEnable( ref frmPanel );
								frmAdam4017P_18P.Show();

								break;
							case Adam4000Type.Adam4018M:
								frmAdam4018M = new FormAdam4018M(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, comSet[port].ScanInterval, Width, Height);
								frmPanel = frmAdam4018M;
								panelMain.ScrollBarEnable( ref frmPanel );
								frmAdam4018M.Show();

								break;
							case Adam4000Type.Adam4019:
								frmAdam4019 = new FormAdam4019(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, comSet[port].ScanInterval, Width, Height);
								frmPanel = frmAdam4019;
								panelMain.ScrollBarEnable( ref frmPanel );
								frmAdam4019.Show();

								break;
							case Adam4000Type.Adam4019P:
								frmAdam4019P = new FormAdam4019P(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, comSet[port].ScanInterval, Width, Height);
								frmPanel = frmAdam4019P;
								panelMain.ScrollBarEnable( ref frmPanel );
								frmAdam4019P.Show();

								break;
							case Adam4000Type.Adam4021:
								frmAdam4021 = new FormAdam4021(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, comSet[port].ScanInterval, Width, Height);
								frmPanel = frmAdam4021;
								panelMain.ScrollBarEnable( ref frmPanel );
								frmAdam4021.Show();

								break;
							case Adam4000Type.Adam4022T:
								frmAdam4022T = new FormAdam4022T(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, comSet[port].ScanInterval, Width, Height);
								frmPanel = frmAdam4022T;
								panelMain.ScrollBarEnable( ref frmPanel );
								frmAdam4022T.Show();

								break;
							case Adam4000Type.Adam4024:
								frmAdam4024 = new FormAdam4024(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, comSet[port].ScanInterval, Width, Height);
								frmPanel = frmAdam4024;
								panelMain.ScrollBarEnable( ref frmPanel );
								frmAdam4024.Show();

								break;
							case Adam4000Type.Adam4050:
							case Adam4000Type.Adam4051:
							case Adam4000Type.Adam4052:
							case Adam4000Type.Adam4053:
							case Adam4000Type.Adam4055:
							case Adam4000Type.Adam4056SO:
							case Adam4000Type.Adam4056S:
							case Adam4000Type.Adam4060:
							case Adam4000Type.Adam4068:
							case Adam4000Type.Adam4069:
								// These ten digital types share FormAdam40XXDIO. Unlike 4150 and
								// 4168, they get no channel child nodes here.
								frmAdam40XXDIO = new FormAdam40XXDIO(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, comSet[port].ScanInterval, Width, Height);
								frmPanel = frmAdam40XXDIO;
								panelMain.ScrollBarEnable( ref frmPanel );
								frmAdam40XXDIO.Show();

								break;
							case Adam4000Type.Adam4080:
								frmAdam4080 = new FormAdam4080(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, comSet[port].ScanInterval, Width, Height);
								frmPanel = frmAdam4080;
								panelMain.ScrollBarEnable( ref frmPanel );
								frmAdam4080.Show();

								break;
							case Adam4000Type.Adam4080D:
								frmAdam4080D = new FormAdam4080D(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, comSet[port].ScanInterval, Width, Height);
								frmPanel = frmAdam4080D;
								panelMain.ScrollBarEnable( ref frmPanel );
								frmAdam4080D.Show();

								break;
							case Adam4000Type.Adam4150:
							case Adam4000Type.Adam4168:
								{
									// BeginUpdate and EndUpdate bracket all the node additions so
									// that the tree redraws once instead of once per channel.
									treeView1.BeginUpdate();

									// create DI sub-sub-nodes
									int iCnt = DigitalInput.GetChannelTotal(Adam4000);
									// Channel tags encode the kind and the channel: DI uses i, DO
									// uses i + 100 and counters use i + 200. For example "DO-2"
									// gets tag 102. The kinds stay apart as long as each has fewer
									// than 100 channels, and a total of zero adds no nodes of that
									// kind.
									for( i=0; i<iCnt; i++ )
									{
										TreeNode chlnode = new TreeNode("DI-" + i.ToString());
										// Every channel node in this method uses the 14/15 image
										// pair.
										chlnode.ImageIndex = 14;
										chlnode.SelectedImageIndex = 15;
										chlnode.Tag = i;
										e.Nodes.Add(chlnode);
									}

									// create DO sub-sub-nodes
									iCnt = DigitalOutput.GetChannelTotal(Adam4000);
									for( i=0; i<iCnt; i++ )
									{
										TreeNode chlnode = new TreeNode("DO-" + i.ToString());
										chlnode.ImageIndex = 14;
										chlnode.SelectedImageIndex = 15;
										chlnode.Tag = i + 100;
										e.Nodes.Add(chlnode);
									}

									// create Cnt sub-sub-nodes
									iCnt = Counter.GetChannelTotal(Adam4000);
									for( i=0; i<iCnt; i++ )
									{
										TreeNode chlnode = new TreeNode("Cnt-" + i.ToString());
										chlnode.ImageIndex = 14;
										chlnode.SelectedImageIndex = 15;
										chlnode.Tag = i + 200;
										e.Nodes.Add(chlnode);
									}

									treeView1.EndUpdate();

									// Once the channel nodes exist, these two types get the same
									// DIO panel as the other digital types.
									frmAdam40XXDIO = new FormAdam40XXDIO(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, comSet[port].ScanInterval, Width, Height);
									frmPanel = frmAdam40XXDIO;
									panelMain.ScrollBarEnable( ref frmPanel );
									frmAdam40XXDIO.Show();
								}
								break;
							case Adam4000Type.Adam4117:
							case Adam4000Type.Adam4118:
								// The 4117 and 4118 types reuse the 4017P/4018P panel class and
								// pass their own type value to it.
								frmAdam4017P_18P = new FormAdam4017P_18P(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, comSet[port].ScanInterval, Width, Height);
								frmPanel = frmAdam4017P_18P;
								panelMain.ScrollBarEnable( ref frmPanel );
								frmAdam4017P_18P.Show();   

								break;
							case Adam4000Type.Adam4521:
								// This panel's constructor takes no window width or height, unlike
								// the other panels in this switch.
								frmAdam4521 = new FormAdam4521(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, comSet[port].ScanInterval);
								frmPanel = frmAdam4521;
								panelMain.ScrollBarEnable( ref frmPanel );
								frmAdam4521.Show();

								break;
							default:
								// Types without a case of their own go one of two ways. A node
								// text containing "41XX" gets FormAdam41XX_DL, built without a
								// type or scan interval. Anything else goes to LoadFormDll4k with
								// false; the module-16 COM branch passes true instead.
								if ( e.Text.IndexOf("41XX") != -1 )
								{
									frmAdam41XX_DL = new FormAdam41XX_DL(ref statusBarMain, ref treeView1, ref adamCom, address, Width, Height);
									frmPanel = frmAdam41XX_DL;
									panelMain.ScrollBarEnable( ref frmPanel );
									frmAdam41XX_DL.Show();
								}
								else
								{
									LoadFormDll4k(e, port, address, false);
								}                                                               
								break;
						}
					}
					else
					{
						// A failure to open the port is reported only by this dialog. The node
						// keeps its image here, unlike the user-defined branches.
						MessageBox.Show("Failed to open COM port!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
				else if( e.Parent.ImageIndex == 25 )	// new element: NewLinkM or NewLinkC
				{
					// For a user-defined group, the table is named by the group node's text. If
					// that table is missing, the method returns without building anything.
					if ( dsUserDfd.Tables[e.Parent.Text] == null )
						return;

					// The node's position among its siblings is used as the row index. For
					// example, the third child has Index 2 and needs at least three rows; with
					// fewer rows nothing happens.
					if ( dsUserDfd.Tables[e.Parent.Text].Rows.Count > e.Index )
					{
						// The value "Adam4000" in the AdamType column selects the serial path. Any
						// other value is handled as an Ethernet module in the else branch.
						if ( dsUserDfd.Tables[e.Parent.Text].Rows[e.Index]["AdamType"].ToString() == "Adam4000" )
						{
							// ComPort and Address are stored as text in the row and parsed here.
							// Text that is not numeric makes Convert.ToInt32 throw.
							int port = System.Convert.ToInt32(dsUserDfd.Tables[e.Parent.Text].Rows[e.Index]["ComPort"].ToString());
							int address = System.Convert.ToInt32(dsUserDfd.Tables[e.Parent.Text].Rows[e.Index]["Address"].ToString());

							adamCom = new AdamCom( port );

							// These defaults are seeded before GetCOMsetting receives the
							// variables by ref, so any value it does not assign from the row keeps
							// its default, such as 500 or 9600 baud.
							int iTimeout = 500;
							int iScanInterval = 500;
							Baudrate uBaudrate = Baudrate.baudrate9600;
							Databits iDatabits = Databits.bit8;
							Parity iParity = Parity.none;
							Stopbits iStopbits = Stopbits.onestopbit;
							GetCOMsetting( ref iTimeout, ref iScanInterval, ref uBaudrate, ref iDatabits, ref iParity, ref iStopbits, dsUserDfd.Tables[e.Parent.Text].Rows[e.Index] );
							// Unlike the COM-port branch, this path confirms the module's name
							// before it builds any panel.
							if ( adamCom.OpenComPort() )
							{
								if ( e.ImageIndex == 8 )	// NewLinkM
								{
									adamCom.Checksum = false;
								}
								else						// NewLinkC
								{
									adamCom.Checksum = true;
								}

								// The port is configured from the row's values rather than from
								// comSet.
								adamCom.SetComPortState( uBaudrate, iDatabits, iParity, iStopbits );	// Set port property
								adamCom.SetComPortTimeout( iTimeout, iTimeout, 0, iTimeout, 0 );	// Set comport timeout

								e.Nodes.Clear();

								string szName;
								// If the name query fails, no module answered at this address; the
								// status bar says so and the node gets the 30/31 image pair.
								if ( adamCom.Configuration(address).GetModuleName( out szName ) )
								{
									// Get name
									Adam4000Type Adam4000 = Get4000ModuleType_Group( dsUserDfd.Tables[e.Parent.Text].Rows[e.Index]["ModuleType"].ToString() );
									// The reported name, prefixed with "Adam", must equal the enum
									// name of the type read from the row's ModuleType. For
									// example, a reply of "4017" becomes "Adam4017" and matches
									// only Adam4000Type.Adam4017.
									szName = "Adam" + szName;
									if ( szName == Adam4000.ToString() )
									{
										// Get adam type
										switch( Adam4000 )
										{
											// These cases mirror the COM-port switch but use the
											// row's scan interval. There is no 4521 case, no
											// "41XX" check and no default, so a type that matches
											// the row but has no case here opens no panel and
											// leaves the node unchanged.
											case Adam4000Type.Adam4011:
											case Adam4000Type.Adam4011D:
											case Adam4000Type.Adam4012:
											case Adam4000Type.Adam4013:
												frmAdam4011_12_13 = new FormAdam4011_12_13(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, iScanInterval, Width, Height);
												frmPanel = frmAdam4011_12_13;
												panelMain.ScrollBarEnable( ref frmPanel );
												frmAdam4011_12_13.Show();
								
												break;
											case Adam4000Type.Adam4015:
											case Adam4000Type.Adam4015T:
												frmAdam4015_15T = new FormAdam4015_15T(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, iScanInterval, Width, Height);
												frmPanel = frmAdam4015_15T;
												panelMain.ScrollBarEnable( ref frmPanel );
												frmAdam4015_15T.Show();
								
												break;
											case Adam4000Type.Adam4016:
												frmAdam4016 = new FormAdam4016(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, iScanInterval, Width, Height);
												frmPanel = frmAdam4016;
												panelMain.ScrollBarEnable( ref frmPanel );
												frmAdam4016.Show();

												break;
											case Adam4000Type.Adam4017:
											case Adam4000Type.Adam4018:
												frmAdam4017_18 = new FormAdam4017_18(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, iScanInterval, Width, Height);
												frmPanel = frmAdam4017_18;
												panelMain.ScrollBarEnable( ref frmPanel );
												frmAdam4017_18.Show();

												break;
											case Adam4000Type.Adam4017P:
											case Adam4000Type.Adam4018P:
												frmAdam4017P_18P = new FormAdam4017P_18P(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, iScanInterval, Width, Height);
												frmPanel = frmAdam4017P_18P;
												panelMain.ScrollBarEnable( ref frmPanel );
												frmAdam4017P_18P.Show();

												break;
											case Adam4000Type.Adam4018M:
												frmAdam4018M = new FormAdam4018M(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, iScanInterval, Width, Height);
												frmPanel = frmAdam4018M;
												panelMain.ScrollBarEnable( ref frmPanel );
												frmAdam4018M.Show();

												break;
											case Adam4000Type.Adam4019:
												frmAdam4019 = new FormAdam4019(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, iScanInterval, Width, Height);
												frmPanel = frmAdam4019;
												panelMain.ScrollBarEnable( ref frmPanel );
												frmAdam4019.Show();

												break;
											case Adam4000Type.Adam4019P:
												frmAdam4019P = new FormAdam4019P(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, iScanInterval, Width, Height);
												frmPanel = frmAdam4019P;
												panelMain.ScrollBarEnable( ref frmPanel );
												frmAdam4019P.Show();

												break;
											case Adam4000Type.Adam4021:
												frmAdam4021 = new FormAdam4021(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, iScanInterval, Width, Height);
												frmPanel = frmAdam4021;
												panelMain.ScrollBarEnable( ref frmPanel );
												frmAdam4021.Show();

												break;
											case Adam4000Type.Adam4022T:
												frmAdam4022T = new FormAdam4022T(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, iScanInterval, Width, Height);
												frmPanel = frmAdam4022T;
												panelMain.ScrollBarEnable( ref frmPanel );
												frmAdam4022T.Show();

												break;
											case Adam4000Type.Adam4024:
												frmAdam4024 = new FormAdam4024(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, iScanInterval, Width, Height);
												frmPanel = frmAdam4024;
												panelMain.ScrollBarEnable( ref frmPanel );
												frmAdam4024.Show();

												break;
											case Adam4000Type.Adam4050:
											case Adam4000Type.Adam4051:
											case Adam4000Type.Adam4052:
											case Adam4000Type.Adam4053:
											case Adam4000Type.Adam4055:
											case Adam4000Type.Adam4056SO:
											case Adam4000Type.Adam4056S:
											case Adam4000Type.Adam4060:
											case Adam4000Type.Adam4068:
											case Adam4000Type.Adam4069:
												frmAdam40XXDIO = new FormAdam40XXDIO(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, iScanInterval, Width, Height);
												frmPanel = frmAdam40XXDIO;
												panelMain.ScrollBarEnable( ref frmPanel );
												frmAdam40XXDIO.Show();

												break;
											case Adam4000Type.Adam4080:
												frmAdam4080 = new FormAdam4080(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, iScanInterval, Width, Height);
												frmPanel = frmAdam4080;
												panelMain.ScrollBarEnable( ref frmPanel );
												frmAdam4080.Show();

												break;
											case Adam4000Type.Adam4080D:
												frmAdam4080D = new FormAdam4080D(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, iScanInterval, Width, Height);
												frmPanel = frmAdam4080D;
												panelMain.ScrollBarEnable( ref frmPanel );
												frmAdam4080D.Show();

												break;
											case Adam4000Type.Adam4150:
											case Adam4000Type.Adam4168:
												{
													treeView1.BeginUpdate();

													// create DI sub-sub-nodes
													int iCnt = DigitalInput.GetChannelTotal(Adam4000);
													for( i=0; i<iCnt; i++ )
													{
														TreeNode chlnode = new TreeNode("DI-" + i.ToString());
														chlnode.ImageIndex = 14;
														chlnode.SelectedImageIndex = 15;
														chlnode.Tag = i;
														e.Nodes.Add(chlnode);
													}

													// create DO sub-sub-nodes
													iCnt = DigitalOutput.GetChannelTotal(Adam4000);
													for( i=0; i<iCnt; i++ )
													{
														TreeNode chlnode = new TreeNode("DO-" + i.ToString());
														chlnode.ImageIndex = 14;
														chlnode.SelectedImageIndex = 15;
														chlnode.Tag = i + 100;
														e.Nodes.Add(chlnode);
													}

													// create Cnt sub-sub-nodes
													iCnt = Counter.GetChannelTotal(Adam4000);
													for( i=0; i<iCnt; i++ )
													{
														TreeNode chlnode = new TreeNode("Cnt-" + i.ToString());
														chlnode.ImageIndex = 14;
														chlnode.SelectedImageIndex = 15;
														chlnode.Tag = i + 200;
														e.Nodes.Add(chlnode);
													}

													treeView1.EndUpdate();

													frmAdam40XXDIO = new FormAdam40XXDIO(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, iScanInterval, Width, Height);
													frmPanel = frmAdam40XXDIO;
													panelMain.ScrollBarEnable( ref frmPanel );
													frmAdam40XXDIO.Show();
												}
												break;
											case Adam4000Type.Adam4117:
											case Adam4000Type.Adam4118:
												frmAdam4017P_18P = new FormAdam4017P_18P(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, iScanInterval, Width, Height);
												frmPanel = frmAdam4017P_18P;
												panelMain.ScrollBarEnable( ref frmPanel );
												frmAdam4017P_18P.Show();   

												break;
										}
									}
									else
									{
										// The module answered but reported a different type than
										// the row names.
										statusBarMain.Text = "Failed to connect the correct module!";
										// The 30/31 image pair marks a failed element. Every
										// failure in the user-defined branches sets it.
										e.ImageIndex = 30;
										e.SelectedImageIndex = 31;
									}
								}
								else
								{
									statusBarMain.Text = "Failed to connect the module according to the address!";
									e.ImageIndex = 30;
									e.SelectedImageIndex = 31;
								}
							}
							else
							{
								statusBarMain.Text = "Failed to open COM port!";
								e.ImageIndex = 30;
								e.SelectedImageIndex = 31;
							}
						}
						else
						{
							// This branch handles rows whose AdamType is not "Adam4000", which are
							// reached as Ethernet modules by IP.
							if ( dsUserDfd.Tables[e.Parent.Text] == null )
								return;

							// NET information
							GetNETsetting( dsUserDfd.Tables[e.Parent.Text].Rows[e.Index], ref m_iTimeout );
							// GetNETsetting fills the shared m_iTimeout array from the row before
							// SetTimeout reads its first three entries. The IP address is read
							// from the row as text.
							string szIP = dsUserDfd.Tables[e.Parent.Text].Rows[e.Index]["IP"].ToString();

							// Collapse parent node
							e.Nodes.Clear();

							// Allocate Adam6000 & initialize connection
							adamUDP = new AdamSocket();
							// Timeouts are applied before Connect, so the connection attempt
							// already uses the row's values.
							adamUDP.SetTimeout(m_iTimeout[0], m_iTimeout[1], m_iTimeout[2] );
							// User-defined elements connect over TCP here, while the adamList
							// branches below connect over UDP.
							if ( adamUDP.Connect( AdamType.Adam6000, szIP, System.Net.Sockets.ProtocolType.Tcp ) )	// Connect Adam device
							{
								string szName;
								// The row must name the module that actually answers. For example,
								// a reply of "6050" requires the ModuleType "ADAM-6050".
								if ( adamUDP.Configuration().GetModuleName( out szName ) )
								{                        
									if ( dsUserDfd.Tables[e.Parent.Text].Rows[e.Index]["ModuleType"].ToString() == "ADAM-" + szName )	// Check module name
									{
										// Create device-type node
										treeView1.BeginUpdate();
										// Adds one device child named after the module, with image
										// 8/9 and tag 0. When this element's own image is 8,
										// selecting that child later reaches the branch that tests
										// for a parent image of 8.
										TreeNode node = new TreeNode(szName);
										node.ImageIndex = 8;
										node.SelectedImageIndex = 9;
										node.Tag = 0;
										e.Nodes.Add(node);

										// Expand
										e.Expand();
										treeView1.EndUpdate();

										// Get adam property
										AdamInformation adamInfo = new AdamInformation();
										// The panel is shown only when GetManualDeviceInfo returns
										// true. On false there is no panel, no status text and no
										// failure image.
										if ( GetManualDeviceInfo( ref adamUDP, ref adamInfo, szIP, AdamType.Adam6000, szName ) )
										{
											// A list that already exists is replaced by an empty
											// one, so after the Add it holds only this element, at
											// index 0.
											if ( adamList_Group != null )
											{
												adamList_Group = null;
												adamList_Group = new ArrayList();
											}

											adamList_Group.Add( adamInfo );

											// Show property panel
											i = 0;
											// The existing frmAdamTCPLocal is reinitialized for
											// this module rather than a new form being created.
											frmAdamTCPLocal.ReInitialize(ref statusBarMain, ref treeView1, i, ref adamList_Group, ref adamUDP, m_iTimeout, Width, Height);
											// The flag is set when access control refuses a
											// channel-level selection. It opens the access control
											// tab page once here and is then cleared.
											if ( m_bIsSwitchAccessCtlTab )
											{
												frmAdamTCPLocal.SetAccessControlTabPage();
												m_bIsSwitchAccessCtlTab = false;
											}
											// The panel is made visible before ScrollBarEnable and
											// Show, and the same order is kept in the other
											// ReInitialize paths.
											frmAdamTCPLocal.Visible = true;

											frmPanel = frmAdamTCPLocal;
											panelMain.ScrollBarEnable( ref frmPanel );
											frmAdamTCPLocal.Show();
										}
									}
									else
									{
										statusBarMain.Text = "Failed to connect the correct module!";
										e.ImageIndex = 30;
										e.SelectedImageIndex = 31;
									}
								}
								else		// Failed to get module name
								{
									statusBarMain.Text = "Failed to get module name!";
									e.ImageIndex = 30;
									e.SelectedImageIndex = 31;
								}
							}
							else			// Failed to connect
							{
								statusBarMain.Text = "Failed to connect module!";
								e.ImageIndex = 30;
								e.SelectedImageIndex = 31;
							}
						}
					}
				}
				else if( e.Parent.ImageIndex == 4 ) //This element is Adam-6000
				{
					// Get connection info
					i = System.Convert.ToInt32(e.Tag);
					// For adamList elements the node's Tag is the list index. The entry is cast to
					// AdamInformation.
					AdamInformation adamInfo = (AdamInformation)this.adamList[i];
					byte[] addr = adamInfo.IP;
					// The four IP bytes are joined in index order, so bytes a, b, c, d give the
					// string "a.b.c.d".
					string szIP = String.Format("{0}.{1}.{2}.{3}", addr[0], addr[1], addr[2], addr[3] );
					string szName;

					// Collapse parent node
					e.Nodes.Clear();

					// Allocate Adam6000 & initialize connection
					adamUDP = new AdamSocket();
					// The result of Connect is not checked. The module-name query that follows
					// decides which panel is shown.
					adamUDP.Connect( AdamType.Adam6000, szIP, System.Net.Sockets.ProtocolType.Udp );	// Connect Adam device
					if ( adamUDP.Configuration().GetModuleName( out szName ) )
					{
						// Create device-type node
						treeView1.BeginUpdate();
						// Built the same way as the device node in the user-defined branch.
						// Because its parent has image 8, selecting it later reaches the
						// device-level branch.
						TreeNode node = new TreeNode(szName);
						node.ImageIndex = 8;
						node.SelectedImageIndex = 9;
						node.Tag = 0;
						e.Nodes.Add(node);

						// Expand
						e.Expand();
						treeView1.EndUpdate();

						// Show property panel
						frmAdamTCPLocal.ReInitialize(ref statusBarMain, ref treeView1, i, ref adamList, ref adamUDP, m_iTimeout, Width, Height);
						// Consumes the access-control flag exactly as the user-defined path does.
						if ( m_bIsSwitchAccessCtlTab )
						{
							frmAdamTCPLocal.SetAccessControlTabPage();
							m_bIsSwitchAccessCtlTab = false;
						}
						frmAdamTCPLocal.Visible = true;

						frmPanel = frmAdamTCPLocal;
						panelMain.ScrollBarEnable( ref frmPanel );
						frmAdamTCPLocal.Show();
					}
					else
					{
						// When the name query fails, the user is told, a fresh UDP socket replaces
						// the old one, and the generic frmAdamTCPOther panel opens for the same
						// list index anyway.
						MessageBox.Show( "Failed to connect! Please check subnet mask or IP address.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information );

						// Allocate Adam6000 & initialize connection
						adamUDP.Disconnect();
						adamUDP = new AdamSocket();
						adamUDP.Connect( AdamType.Adam6000, szIP, System.Net.Sockets.ProtocolType.Udp );	// Connect Adam device

						// Show property panel
						frmAdamTCPOther.ReInitialize(ref statusBarMain, ref treeView1, i, ref adamList, ref adamUDP, m_iTimeout, Width, Height);
						frmAdamTCPOther.Visible = true;

						frmPanel = frmAdamTCPOther;
						panelMain.ScrollBarEnable( ref frmPanel );
						frmAdamTCPOther.Show();
					}
				}
				else if( e.Parent.ImageIndex == 6 ) //This element is Adam-6000
				{
					// Get connection info
					i = System.Convert.ToInt32(e.Tag);
					// Elements under a parent with image 6 skip the name query and always open
					// frmAdamTCPOther.
					AdamInformation adamInfo = (AdamInformation)this.adamList[i];
					byte[] addr = adamInfo.IP;
					string szIP = String.Format("{0}.{1}.{2}.{3}", addr[0], addr[1], addr[2], addr[3] );

					// Allocate Adam6000 & initialize connection
					adamUDP = new AdamSocket();
					adamUDP.Connect( AdamType.Adam6000, szIP, System.Net.Sockets.ProtocolType.Udp );	// Connect Adam device

					// Show property panel
					frmAdamTCPOther.ReInitialize(ref statusBarMain, ref treeView1, i, ref adamList, ref adamUDP, m_iTimeout, Width, Height);
					frmAdamTCPOther.Visible = true;

					frmPanel = frmAdamTCPOther;
					panelMain.ScrollBarEnable( ref frmPanel );
					frmAdamTCPOther.Show();
				}
				else if( e.Parent.ImageIndex == 8 )//This element is Adam-6000 submodule
				{
					// Here e is the device node, and its parent is the element. For adamList
					// elements the parent's Tag is the index into both adamList and the m_sPwdBuf
					// password cache.
					int iRecentIndex = System.Convert.ToInt32(e.Parent.Tag);
					string szIP;

					// A grandparent with image 25 means a user-defined group. The IP comes from
					// the row at the element's position in the table named by the grandparent's
					// text.
					if ( e.Parent.Parent.ImageIndex == 25 )	// User-defined element
					{
						if ( dsUserDfd.Tables[e.Parent.Parent.Text] == null )
							return;

						// The row index is the element's Index, not this node's, because the rows
						// describe elements.
						szIP = dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index]["IP"].ToString();
					}
					else
					{
						// Get connection info
						iRecentIndex = System.Convert.ToInt32(e.Parent.Tag);
						// Same lookup as in the adamList branch, with the element's Tag as the
						// index.
						AdamInformation adamInfo = (AdamInformation)this.adamList[iRecentIndex];
						byte[] addr = adamInfo.IP;
						szIP = String.Format("{0}.{1}.{2}.{3}", addr[0], addr[1], addr[2], addr[3] );
					}

					// A separate TCP socket, adamModbus, is used for the password checks and is
					// later handed to the panel forms together with the UDP socket.
					adamModbus = new AdamSocket();
					bool bConnected = adamModbus.Connect( AdamType.Adam6000, szIP, System.Net.Sockets.ProtocolType.Tcp ); 
					if ( bConnected )
					{
						// For user-defined elements the password comes from the first available
						// source: the Password column if it is not empty, then the Buffer column
						// unless it holds "BUFFnull", and otherwise a dialog. For adamList
						// elements the m_sPwdBuf entry for the index is used.
						bool bPwdConfirm = false;
						
						if ( e.Parent.Parent.ImageIndex == 25 )	// User-defined element
						{
							if ( dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index]["Password"].ToString() != "" )
							{
								// Get user-defined password & check
								String sPassword = dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index]["Password"].ToString();
								// A stored password that the module rejects leaves bPwdConfirm
								// false, and this selection ends with the incorrect-password
								// status.
								if ( adamModbus.Configuration().IsValidPassword(sPassword) )
									bPwdConfirm = true;
							}
							else if ( dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index]["Buffer"].ToString() != "BUFFnull" )	// Use buffer instead
							{
								// Get user-defined password & check
								String sPassword = dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index]["Buffer"].ToString();
								if ( adamModbus.Configuration().IsValidPassword(sPassword) )
									bPwdConfirm = true;
							}
							else
							{
								// Request password
								FormPassword frmPassword = new FormPassword( ref adamModbus, null, Width, Height );
								// ShowDialog blocks until the user closes the dialog.
								// IsCorrectPassword then reports whether the password entered was
								// accepted.
								frmPassword.ShowDialog();
								if ( frmPassword.IsCorrectPassword() )
								{
									bPwdConfirm = true;

									// Get user-defined password & check
									String sPassword = frmPassword.szPassword;
									// After the accepted password is written to Buffer, later
									// selections of this element use the Buffer branch instead of
									// prompting again.
									dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index]["Buffer"] = sPassword;		// write to buffer
								}

								// The dialog is disposed whether or not the password was accepted.
								frmPassword.Dispose();
								frmPassword = null;
							}
						}
						else if ( m_sPwdBuf[iRecentIndex] == null )
						{
							// Request password
							FormPassword frmPassword = new FormPassword( ref adamModbus, null, Width, Height );
							// A dialog appears only when this index has no cached password. The
							// cache is filled only when the password entered is correct.
							frmPassword.ShowDialog();
							if ( frmPassword.IsCorrectPassword() )
							{
								bPwdConfirm = true;
								m_sPwdBuf[iRecentIndex] = frmPassword.szPassword;
							}

							frmPassword.Dispose();
							frmPassword = null;
						}
						else													// exist
						{
							// A cached password is checked again on every selection. If it is
							// rejected, the entry is cleared, so the next selection prompts while
							// this one ends with the incorrect-password status.
							if ( adamModbus.Configuration().IsValidPassword(m_sPwdBuf[iRecentIndex]) )
								bPwdConfirm = true;									
							else
								m_sPwdBuf[iRecentIndex] = null;					// password is incorrect, need to re-input
						}

						// Children are cleared and the UDP socket is opened only after the
						// password is confirmed.
						if ( bPwdConfirm )
						{
							// Collapse parent node
							e.Nodes.Clear();

							// Allocate Adam6000 module & initialize connection
							adamUDP = new AdamSocket();
							// The result of this Connect is not checked; the firmware query and
							// the panel use the socket as it is.
							adamUDP.Connect( AdamType.Adam6000, szIP, System.Net.Sockets.ProtocolType.Udp );	// Connect Adam device

							// Get module type
							Adam6000Type Adam6000 = GetAdam6000Type(e.Text);

							// FW support
							int iChkFw = Advantech.AdamForm.UtClass.ChkFwSup(ref adamUDP, 3.01f);
							// A result of 1 from ChkFwSup, called with 3.01, enables the
							// access-control check. Any other result skips that check.
							if ( iChkFw == 1 )	// fw support "Access control"
							{
								bool bAccessEnable;
								bool bPermitAccess = false;
								// Access is granted only when VerifyAccessControl succeeds and
								// reports true. If the call itself fails, access is denied as well
								// and the status bar names the failed call.
								if ( adamUDP.Configuration().VerifyAccessControl( out bAccessEnable ) )
								{
									if ( bAccessEnable )
										bPermitAccess = true;
								}
								else
								{
									statusBarMain.Text = "VerifyAccessControl() failed.";
								}

								if ( !bPermitAccess )
								{
									MessageBox.Show( "This computer can't access the module!" + "\n" + "Please change the 'Access Control' setting!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information );

									// The flag is set first, so that when the parent's panel is
									// reopened through the ReInitialize paths it switches to the
									// access control tab page.
									m_bIsSwitchAccessCtlTab = true;

									// Select parent node
									treeView1.SelectedNode = treeView1.SelectedNode.Parent;

									return;
								}
							}


							// Form for each element
							switch( Adam6000 )
							{
								// The module type comes from this node's text. Analog types get
								// nodes Ch-0 to Ch-(n-1), where n is the channel total, tagged by
								// channel number.
								case Adam6000Type.Adam6015:
								case Adam6000Type.Adam6017:
								case Adam6000Type.Adam6018:
								{
									int iCnt = AnalogInput.GetChannelTotal( Adam6000 );
									treeView1.BeginUpdate();

									// create AI sub-sub-nodes
									for( i=0; i<iCnt; i++ )
									{
										TreeNode chlnode = new TreeNode("Ch-" + i.ToString());
										chlnode.ImageIndex = 14;
										chlnode.SelectedImageIndex = 15;
										chlnode.Tag = i;
										e.Nodes.Add(chlnode);
									}

									// Average AI sub-sub-node to the last
									TreeNode avgnode = new TreeNode( "Average" );
									avgnode.ImageIndex = 14;
									avgnode.SelectedImageIndex = 15;
									// The Average node is always added last, with the fixed tag 8
									// whatever the channel count.
									avgnode.Tag = 8;
									e.Nodes.Add(avgnode);

									treeView1.EndUpdate();

									// Panels for the 6000 types take both sockets and the
									// m_iTimeout array instead of the tree, COM link and address.
									frmAdam6015_17_18 = new FormAdam6015_17_18(ref statusBarMain, ref adamUDP, ref adamModbus, Adam6000, m_iTimeout, Width, Height);
									frmPanel = frmAdam6015_17_18;
									panelMain.ScrollBarEnable( ref frmPanel );
									frmAdam6015_17_18.Show();
								}
									break;
								case Adam6000Type.Adam6022:
									frmAdam6022 = new FormAdam6022(ref statusBarMain, ref adamUDP, ref adamModbus, Adam6000, m_iTimeout, Width, Height);
									frmPanel = frmAdam6022;
									panelMain.ScrollBarEnable( ref frmPanel );
									frmAdam6022.Show();

									break;
								case Adam6000Type.Adam6024:
									frmAdam6024 = new FormAdam6024(ref statusBarMain, ref adamUDP, ref adamModbus, Adam6000, m_iTimeout, Width, Height);
									frmPanel = frmAdam6024;
									panelMain.ScrollBarEnable( ref frmPanel );
									frmAdam6024.Show();

									break;
								case Adam6000Type.Adam6050:
								case Adam6000Type.Adam6051:
								case Adam6000Type.Adam6052:
								case Adam6000Type.Adam6055:
								case Adam6000Type.Adam6060:
								case Adam6000Type.Adam6066:
								case Adam6000Type.ADAM_6050W:
								case Adam6000Type.ADAM_6051W:
								case Adam6000Type.ADAM_6060W:
									{
										// The digital 6000 types use the same DI, DO and counter
										// tag scheme as the 4000 types: i, i + 100 and i + 200.
										treeView1.BeginUpdate();

										// create DI sub-sub-nodes
										int iCnt = DigitalInput.GetChannelTotal(Adam6000);
										for( i=0; i<iCnt; i++ )
										{
											TreeNode chlnode = new TreeNode("DI-" + i.ToString());
											chlnode.ImageIndex = 14;
											chlnode.SelectedImageIndex = 15;
											chlnode.Tag = i;
											e.Nodes.Add(chlnode);
										}

										// create DO sub-sub-nodes
										iCnt = DigitalOutput.GetChannelTotal(Adam6000);
										for( i=0; i<iCnt; i++ )
										{
											TreeNode chlnode = new TreeNode("DO-" + i.ToString());
											chlnode.ImageIndex = 14;
											chlnode.SelectedImageIndex = 15;
											chlnode.Tag = i + 100;
											e.Nodes.Add(chlnode);
										}

										// create Cnt sub-sub-nodes
										iCnt = Counter.GetChannelTotal(Adam6000);
										for( i=0; i<iCnt; i++ )
										{
											TreeNode chlnode = new TreeNode("Cnt-" + i.ToString());
											chlnode.ImageIndex = 14;
											chlnode.SelectedImageIndex = 15;
											chlnode.Tag = i + 200;
											e.Nodes.Add(chlnode);
										}

										treeView1.EndUpdate();

										// All nine digital 6000 types share one panel, which
										// receives the exact type.
										frmAdam60XXDIO = new FormAdam60XXDIO(ref statusBarMain, ref adamUDP, ref adamModbus, Adam6000, m_iTimeout, Width, Height);
										frmPanel = frmAdam60XXDIO;
										panelMain.ScrollBarEnable( ref frmPanel );
										frmAdam60XXDIO.Show();
									}
									break;
							}
						}
						else
						{
							// Reached both when no password was confirmed and when a cached or
							// stored password was rejected.
							statusBarMain.Text = "Password is incorrect!" + "\n" + "Please modify the password of the device.";
						}
					}
					else			// Failed to connect
					{
						// Only a failed TCP connection gets a dialog here. Later failures in this
						// branch use the status bar.
						MessageBox.Show("Failed to connect module!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
			}
			else if (e.ImageIndex == 16)	// DeviceNet module
			{
				// This COM-port branch for image 16 mirrors the link-element branch, but it does
				// not set Checksum. Its panels are the "Mod" variants and receive the baud rate as
				// an int.
				if ( e.Parent.ImageIndex == 2 )	// COM port
				{
					int port = System.Convert.ToInt32(e.Parent.Tag);
					int address = System.Convert.ToInt32(e.Tag);

					adamCom = new AdamCom( port );
					if ( adamCom.OpenComPort() )
					{
						// set port state
						adamCom.SetComPortState( comSet[adamCom.GetPortNum()].Baudrate, comSet[adamCom.GetPortNum()].Databits, comSet[adamCom.GetPortNum()].Parity, comSet[adamCom.GetPortNum()].Stopbits );	// Set port property
						// The timeout and later the scan interval come from comSet through port,
						// and the port state through GetPortNum(), as in the first branch.
						adamCom.SetComPortTimeout( comSet[port].Timeout, comSet[port].Timeout, 0, comSet[port].Timeout, 0 );	// Set comport timeout

						e.Nodes.Clear();

						// Get adam type
						Adam4000Type Adam4000 = GetAdam4000Type(e.Text);

						switch( Adam4000 )
						{
							case Adam4000Type.Adam4015:
							case Adam4000Type.Adam4015T:
								// Casting the Baudrate enum yields its underlying numeric value,
								// which the panel receives in place of the enum.
								frmAdam4015_15TMod = new FormAdam4015_15TMod(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, (int)comSet[port].Baudrate, comSet[port].ScanInterval, Width, Height);
								frmPanel = frmAdam4015_15TMod;
								panelMain.ScrollBarEnable( ref frmPanel );
								frmAdam4015_15TMod.Show();
								
								break;
							case Adam4000Type.Adam4017P:
							case Adam4000Type.Adam4018P:
							case Adam4000Type.Adam4019P:
								frmAdam4017P_18P_19PMod = new FormAdam4017P_18P_19PMod(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, (int)comSet[port].Baudrate, comSet[port].ScanInterval, Width, Height);
								frmPanel = frmAdam4017P_18P_19PMod;
								panelMain.ScrollBarEnable( ref frmPanel );
								frmAdam4017P_18P_19PMod.Show();

								break;
							case Adam4000Type.Adam4022T:
								frmAdam4022TMod = new FormAdam4022TMod(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, (int)comSet[port].Baudrate, comSet[port].ScanInterval, Width, Height);
								frmPanel = frmAdam4022TMod;
								panelMain.ScrollBarEnable( ref frmPanel );
								frmAdam4022TMod.Show();

								break;
							case Adam4000Type.Adam4024:
								frmAdam4024Mod = new FormAdam4024Mod(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, (int)comSet[port].Baudrate, comSet[port].ScanInterval, Width, Height);
								frmPanel = frmAdam4024Mod;
								panelMain.ScrollBarEnable( ref frmPanel );
								frmAdam4024Mod.Show();

								break;
							// Only six digital types have a case here. The others, such as 4050 or
							// 4060, reach the default and go to LoadFormDll4k.
							case Adam4000Type.Adam4051:
							case Adam4000Type.Adam4055:
							case Adam4000Type.Adam4056SO:
							case Adam4000Type.Adam4056S:
							case Adam4000Type.Adam4068:
							case Adam4000Type.Adam4069:
								frmAdam40XXDIOMod = new FormAdam40XXDIOMod(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, (int)comSet[port].Baudrate, comSet[port].ScanInterval, Width, Height);
								frmPanel = frmAdam40XXDIOMod;
								panelMain.ScrollBarEnable( ref frmPanel );
								frmAdam40XXDIOMod.Show();

								break;
							case Adam4000Type.Adam4150:
							case Adam4000Type.Adam4168:
								{
									treeView1.BeginUpdate();

									// create DI sub-sub-nodes
									int iCnt = DigitalInput.GetChannelTotal(Adam4000);
									for( i=0; i<iCnt; i++ )
									{
										TreeNode chlnode = new TreeNode("DI-" + i.ToString());
										chlnode.ImageIndex = 14;
										chlnode.SelectedImageIndex = 15;
										chlnode.Tag = i;
										e.Nodes.Add(chlnode);
									}

									// create DO sub-sub-nodes
									iCnt = DigitalOutput.GetChannelTotal(Adam4000);
									for( i=0; i<iCnt; i++ )
									{
										TreeNode chlnode = new TreeNode("DO-" + i.ToString());
										chlnode.ImageIndex = 14;
										chlnode.SelectedImageIndex = 15;
										chlnode.Tag = i + 100;
										e.Nodes.Add(chlnode);
									}

									// create Cnt sub-sub-nodes
									iCnt = Counter.GetChannelTotal(Adam4000);
									for( i=0; i<iCnt; i++ )
									{
										TreeNode chlnode = new TreeNode("Cnt-" + i.ToString());
										chlnode.ImageIndex = 14;
										chlnode.SelectedImageIndex = 15;
										chlnode.Tag = i + 200;
										e.Nodes.Add(chlnode);
									}

									treeView1.EndUpdate();

									// As in the other branches, the channel nodes are built first
									// and then the shared digital panel is created.
									frmAdam40XXDIOMod = new FormAdam40XXDIOMod(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, (int)comSet[port].Baudrate, comSet[port].ScanInterval, Width, Height);
									frmPanel = frmAdam40XXDIOMod;
									panelMain.ScrollBarEnable( ref frmPanel );
									frmAdam40XXDIOMod.Show();
								}
								break;
							case Adam4000Type.Adam4117:
							case Adam4000Type.Adam4118:
								frmAdam4017P_18P_19PMod = new FormAdam4017P_18P_19PMod(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, (int)comSet[port].Baudrate, comSet[port].ScanInterval, Width, Height);
								frmPanel = frmAdam4017P_18P_19PMod;
								panelMain.ScrollBarEnable( ref frmPanel );
								frmAdam4017P_18P_19PMod.Show();  

								break;
							default:
								// True is passed here, while the link-element COM branch passes
								// false for the same call.
								LoadFormDll4k(e, port, address, true);

								break;
						}
					}
					else
					{
						MessageBox.Show("Failed to open COM port!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
				else if( e.Parent.ImageIndex == 25 ) // user-defined
				{
					// Same table and row checks as the other user-defined branch, but this branch
					// does not check the AdamType column.
					if ( dsUserDfd.Tables[e.Parent.Text] == null )
						return;

					if ( dsUserDfd.Tables[e.Parent.Text].Rows.Count > e.Index )
					{
						// Port and address are parsed from the row's text, and the serial settings
						// come from GetCOMsetting, as in the user-defined branch above.
						int port = System.Convert.ToInt32(dsUserDfd.Tables[e.Parent.Text].Rows[e.Index]["ComPort"].ToString());
						int address = System.Convert.ToInt32(dsUserDfd.Tables[e.Parent.Text].Rows[e.Index]["Address"].ToString());

						adamCom = new AdamCom( port );

						int iTimeout = 500;
						int iScanInterval = 500;
						Baudrate uBaudrate = Baudrate.baudrate9600;
						Databits iDatabits = Databits.bit8;
						Parity iParity = Parity.none;
						Stopbits iStopbits = Stopbits.onestopbit;
						GetCOMsetting( ref iTimeout, ref iScanInterval, ref uBaudrate, ref iDatabits, ref iParity, ref iStopbits, dsUserDfd.Tables[e.Parent.Text].Rows[e.Index] );
						if ( adamCom.OpenComPort() )
						{
							// set port state
							adamCom.SetComPortState( uBaudrate, iDatabits, iParity, iStopbits );	// Set port property
							// The timeout from the row is used for three of the five timeout
							// arguments.
							adamCom.SetComPortTimeout( iTimeout, iTimeout, 0, iTimeout, 0 );	// Set comport timeout

							e.Nodes.Clear();

							// device fixed on Modbus protocol
							adamCom.Checksum = true;

							int iPoint;
							byte[] bReadBuffer;
							string szName;

							// Reads two input registers starting at 211, which gives four bytes.
							// If the read fails, the status bar reports that no module answered at
							// this address.
							if ( adamCom.Modbus(address).ReadInputRegs( 211, 2, out bReadBuffer ) )
							{
								// The first two bytes form the number as hex digits, and a
								// non-zero third byte adds ASCII letters from byte 2. For example,
								// bytes 40 15 54 00 give "4015" plus "T", which is "4015T".
								szName = String.Concat( bReadBuffer[0].ToString("X02"), bReadBuffer[1].ToString("X02") );
								// A zero third byte means the name is only the four hex digits.
								if ( bReadBuffer[2] != 0 )
								{
									// A zero fourth byte appends one character; otherwise both
									// bytes 2 and 3 are appended as two characters.
									if ( bReadBuffer[3] == 0 )
									{
										iPoint = 2;
										szName += Encoding.ASCII.GetString( bReadBuffer, iPoint, 1 );
									}
									else
									{
										iPoint = 2;
										szName += Encoding.ASCII.GetString( bReadBuffer, iPoint, 2 );
									}
								}

								// Get name
								Adam4000Type Adam4000 = Get4000ModuleType_Group( dsUserDfd.Tables[e.Parent.Text].Rows[e.Index]["ModuleType"].ToString() );
								// After the "Adam" prefix, the name must equal the enum name of
								// the row's type. For example, "Adam4015T" matches
								// Adam4000Type.Adam4015T.
								szName = "Adam" + szName;
								if ( szName == Adam4000.ToString() )
								{
									// Get adam type
									switch( Adam4000 )
									{
										// The cases match the COM-port switch of this branch
										// without its default, so a type that matches but has no
										// case here opens no panel.
										case Adam4000Type.Adam4015:
										case Adam4000Type.Adam4015T:
											frmAdam4015_15TMod = new FormAdam4015_15TMod(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, (int)uBaudrate, iScanInterval, Width, Height);
											frmPanel = frmAdam4015_15TMod;
											panelMain.ScrollBarEnable( ref frmPanel );
											frmAdam4015_15TMod.Show();
								
											break;
										case Adam4000Type.Adam4017P:
										case Adam4000Type.Adam4018P:
										case Adam4000Type.Adam4019P:
											frmAdam4017P_18P_19PMod = new FormAdam4017P_18P_19PMod(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, (int)uBaudrate, iScanInterval, Width, Height);
											frmPanel = frmAdam4017P_18P_19PMod;
											panelMain.ScrollBarEnable( ref frmPanel );
											frmAdam4017P_18P_19PMod.Show();

											break;
										case Adam4000Type.Adam4022T:
											frmAdam4022TMod = new FormAdam4022TMod(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, (int)uBaudrate, iScanInterval, Width, Height);
											frmPanel = frmAdam4022TMod;
											panelMain.ScrollBarEnable( ref frmPanel );
											frmAdam4022TMod.Show();

											break;
										case Adam4000Type.Adam4024:
											frmAdam4024Mod = new FormAdam4024Mod(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, (int)uBaudrate, iScanInterval, Width, Height);
											frmPanel = frmAdam4024Mod;
											panelMain.ScrollBarEnable( ref frmPanel );
											frmAdam4024Mod.Show();

											break;
										case Adam4000Type.Adam4051:
										case Adam4000Type.Adam4055:
										case Adam4000Type.Adam4056SO:
										case Adam4000Type.Adam4056S:
										case Adam4000Type.Adam4068:
										case Adam4000Type.Adam4069:
											frmAdam40XXDIOMod = new FormAdam40XXDIOMod(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, (int)uBaudrate, iScanInterval, Width, Height);
											frmPanel = frmAdam40XXDIOMod;
											panelMain.ScrollBarEnable( ref frmPanel );
											frmAdam40XXDIOMod.Show();

											break;
										case Adam4000Type.Adam4150:
										case Adam4000Type.Adam4168:
											{
												treeView1.BeginUpdate();

												// create DI sub-sub-nodes
												int iCnt = DigitalInput.GetChannelTotal(Adam4000);
												for( i=0; i<iCnt; i++ )
												{
													TreeNode chlnode = new TreeNode("DI-" + i.ToString());
													chlnode.ImageIndex = 14;
													chlnode.SelectedImageIndex = 15;
													chlnode.Tag = i;
													e.Nodes.Add(chlnode);
												}

												// create DO sub-sub-nodes
												iCnt = DigitalOutput.GetChannelTotal(Adam4000);
												for( i=0; i<iCnt; i++ )
												{
													TreeNode chlnode = new TreeNode("DO-" + i.ToString());
													chlnode.ImageIndex = 14;
													chlnode.SelectedImageIndex = 15;
													chlnode.Tag = i + 100;
													e.Nodes.Add(chlnode);
												}

												// create Cnt sub-sub-nodes
												iCnt = Counter.GetChannelTotal(Adam4000);
												for( i=0; i<iCnt; i++ )
												{
													TreeNode chlnode = new TreeNode("Cnt-" + i.ToString());
													chlnode.ImageIndex = 14;
													chlnode.SelectedImageIndex = 15;
													chlnode.Tag = i + 200;
													e.Nodes.Add(chlnode);
												}

												treeView1.EndUpdate();

												frmAdam40XXDIOMod = new FormAdam40XXDIOMod(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, (int)uBaudrate, iScanInterval, Width, Height);
												frmPanel = frmAdam40XXDIOMod;
												panelMain.ScrollBarEnable( ref frmPanel );
												frmAdam40XXDIOMod.Show();
											}
											break;
										case Adam4000Type.Adam4117:
										case Adam4000Type.Adam4118:
											frmAdam4017P_18P_19PMod = new FormAdam4017P_18P_19PMod(ref statusBarMain, ref treeView1, ref adamCom, address, Adam4000, (int)uBaudrate, iScanInterval, Width, Height);
											frmPanel = frmAdam4017P_18P_19PMod;
											panelMain.ScrollBarEnable( ref frmPanel );
											frmAdam4017P_18P_19PMod.Show();  

											break;
									}
								}
								else
								{
									// The module answered at the address but reported a different
									// type than the row.
									statusBarMain.Text = "Failed to connect the correct module!";
									e.ImageIndex = 30;
									e.SelectedImageIndex = 31;
								}
							}
							else
							{
								// The register read failed, so nothing answered at this address or
								// the reply could not be read.
								statusBarMain.Text = "Failed to connect the module according to the address!";
								e.ImageIndex = 30;
								e.SelectedImageIndex = 31;
							}
						}
						else
						{
							// In this branch a failure to open the port is reported in the status
							// bar and marked with the failure image, not shown as a dialog.
							statusBarMain.Text = "Failed to open COM port!";
							e.ImageIndex = 30;
							e.SelectedImageIndex = 31;
						}
					}
				}
			}
		}
	}
}
