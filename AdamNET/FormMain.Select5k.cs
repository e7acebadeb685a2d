/*
 * Handles a selection of an ADAM-5000 family node in the main tree view. Based on the node's image
 * index and its parent's image index, it opens a serial (AdamCom) or network (AdamSocket)
 * connection, reads the slot layout, adds one child node per occupied slot, and shows the matching
 * detail form inside panelMain. Serial settings come either from comSet for nodes under an
 * external-COM parent or from a dsUserDfd row for user-defined entries. Network devices come from
 * adamList or are built from a user-defined row. The connections and forms live in shared fields
 * that the forms receive by reference, so a selection replaces them after ReleaseAllFormResource
 * runs. Integrate5k_50xx separately loads a plug-in DLL named in an INI file and builds a node's
 * children and form by reflection.
 */
using System;
using AdvRefFunc;
using System.Threading;
using System.Windows.Forms;
using System.Text;
using System.Data;
using System.Collections;
using System.Reflection;
using Advantech.Common;
using Advantech.Adam;
using Advantech.Adam5550;
using Advantech.AdamForm;
using Advantech.IOUserCtl;
using System.Net.Sockets;

namespace AdamNET
{
	public partial class FormMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Dispatches on e.ImageIndex. Values 10 and 20 are the ADAM-5000 node itself, 12 is a slot
		/// child built here, and 36 is the PM branch. Within each branch, e.Parent.ImageIndex
		/// selects where the connection settings come from. Any other image index does nothing
		/// beyond the two opening statements.
		/// </summary>
		private void treeViewAfterSelect_5k(TreeNode e)
		{
			// This is set before any branch runs, so it stays visible on success. Each failure
			// path overwrites it with its own message.
			statusBarMain.Text = "It is ready!";
			// Runs before anything below reassigns adamCom, adamUDP or the detail forms, so
			// whatever it releases belongs to the previous selection.
			ReleaseAllFormResource();

			int iSelectCom, iSelectAddress, iSelect, i;
			string strIP, strType;
			byte[] ip;
			byte[] aiUnit;
			string[] sItemName;
			AdamInformation adamInfo;
			TreeNode tn;
			Adam5000Type AdamType;

			// For Adam-5000
			if(e.ImageIndex == 10 || e.ImageIndex == 20)
			{
				// Under this parent, the parent's Tag holds the COM port number and the node's own
				// Tag holds the module address.
				if(e.Parent.ImageIndex == 2)	
				{	
					// 'External Com' state
					iSelectCom = Convert.ToInt32(e.Parent.Tag);
					iSelectAddress = Convert.ToInt32(e.Tag);
					// Children are cleared before the slots are read again, so reselecting a node
					// rebuilds its slot list instead of appending duplicates.
					e.Nodes.Clear();					
					adamCom = new AdamCom(iSelectCom);
					if(adamCom.OpenComPort())
					{
						// The two node images differ only in this flag: image 10 turns checksum
						// off and image 20 turns it on.
						if(e.ImageIndex == 10)
						{
							adamCom.Checksum = false;
						}
						else
						{
							adamCom.Checksum = true;
						}

						// Port state is taken from the comSet entry indexed by GetPortNum(), and
						// the timeouts from the entry indexed by iSelectCom.
						adamCom.SetComPortState(comSet[adamCom.GetPortNum()].Baudrate, 
							comSet[adamCom.GetPortNum()].Databits, comSet[adamCom.GetPortNum()].Parity, 
							comSet[adamCom.GetPortNum()].Stopbits);
						adamCom.SetComPortTimeout(comSet[iSelectCom].Timeout, 
							comSet[iSelectCom].Timeout, 0, comSet[iSelectCom].Timeout, 0);

						// GetSlotInfo returns one name per slot. An empty name marks an empty
						// slot, which gets no child node.
						if(adamCom.Configuration(iSelectAddress).GetSlotInfo(out sItemName))
						{
							treeView1.BeginUpdate();
							for(i=0; i<sItemName.Length; i++)
							{
								if(sItemName[i].Length > 0)
								{
									// These generic names do not identify the card, so the real
									// name is asked for by slot index and then reformatted by
									// ChangeUnknownNameForTree before it becomes node text.
									if(sItemName[i] == "5000AI" || sItemName[i] == "5000AO" ||
										sItemName[i] == "5000DI" || sItemName[i] == "5000DO")
									{
										adamCom.AnalogInput(iSelectAddress).GetUnknownModuleName(i, out sItemName[i]);
										sItemName[i] = ChangeUnknownNameForTree(sItemName[i]);
									}
									// The node text is the name plus the slot number, e.g. name
									// "X" in slot 2 gives "X(S2)". Tag keeps the slot index, and
									// image 12 makes a later selection of this child route to
									// treeViewAfterSelect_5k_50XX.
									tn = new TreeNode(sItemName[i] + "(S"+ i.ToString() + ")");
									tn.ImageIndex = 12;
									tn.SelectedImageIndex = 13;
									tn.Tag = i;

									e.Nodes.Add(tn);
								}
							}
							e.Expand();
							treeView1.EndUpdate();

							// The slot count picks the model: exactly 4 slots gives Adam5000, and
							// any other count gives Adam5000E.
							if(sItemName.Length == 4)
								AdamType = Adam5000Type.Adam5000;
							else
								AdamType = Adam5000Type.Adam5000E;

							// The fifth argument is false on both image-10/20 paths and true on
							// both image-36 paths.
							frmAdam5000 = new FormAdam5000(ref statusBarMain, ref adamCom, 
								iSelectAddress, AdamType, false, this.Width, this.Height);
							// ScrollBarEnable takes a ref Form, and a ref argument must be a
							// variable of exactly that type, so the FormAdam5000 is first copied
							// into a Form variable.
							Form frmTemp = frmAdam5000;
							this.panelMain.ScrollBarEnable(ref frmTemp);

							frmAdam5000.Show();
						}
						else
						{
							statusBarMain.Text = "Failed to get slot information!";
						}
					}
					else
					{
						statusBarMain.Text = "Failed to open COM port!";
					}
				}
				else if(e.Parent.ImageIndex == 25)	// User Defined Software
				{
					if(e.ImageIndex == 10 || e.ImageIndex == 20)
					{
						// if table is null (00_Sometimes table is null)
						if(dsUserDfd.Tables[e.Parent.Text] == null) return;
						// The row is found by the node's position among its siblings. With 3 rows,
						// a node at index 3 or higher has no row, so the method returns without
						// changing anything.
						if(dsUserDfd.Tables[e.Parent.Text].Rows.Count <= e.Index ) return;
						
						if(dsUserDfd.Tables[e.Parent.Text].Rows[e.Index]["AdamType"].ToString() == "Adam5000")
						{
							iSelectCom = Convert.ToInt32(dsUserDfd.Tables[e.Parent.Text].Rows[e.Index]["ComPort"].ToString());
							iSelectAddress = Convert.ToInt32(dsUserDfd.Tables[e.Parent.Text].Rows[e.Index]["Address"].ToString());

							adamCom = new AdamCom(iSelectCom);
							e.Nodes.Clear();					
							
							// These defaults are passed by ref to GetCOMsetting together with the
							// row. They remain in effect for any value that call leaves unchanged.
							int Timeout = 500, Delay = 500;
							Baudrate Baud = Baudrate.Baud9600;
							Databits Data = Databits.Bits8;
							Parity Pari = Parity.None;
							Stopbits Stop = Stopbits.Bit1;

							GetCOMsetting(ref Timeout, ref Delay, ref Baud, ref Data, ref Pari, ref Stop, 
								dsUserDfd.Tables[e.Parent.Text].Rows[e.Index]);

							if(adamCom.OpenComPort())
							{
								if(e.ImageIndex == 10)
								{
									adamCom.Checksum = false;
								}
								else
								{
									adamCom.Checksum = true;
								}

								adamCom.SetComPortState(Baud, Data, Pari, Stop);
								adamCom.SetComPortTimeout(Timeout, Timeout, 0, Timeout, 0);

								// The module name is read before the slots so that an address
								// answered by something other than a 5000 or 5000E is reported as
								// a failure.
								adamCom.Configuration(iSelectAddress).GetModuleName(out strType);
								if(strType == "5000E" || strType == "5000")
								{
									if(adamCom.Configuration(iSelectAddress).GetSlotInfo(out sItemName))
									{
										treeView1.BeginUpdate();
										for(i=0; i<sItemName.Length; i++)
										{
											if(sItemName[i].Length > 0)
											{
												if(sItemName[i] == "5000AI" || sItemName[i] == "5000AO" ||
													sItemName[i] == "5000DI" || sItemName[i] == "5000DO")
												{
													adamCom.AnalogInput(iSelectAddress).GetUnknownModuleName(i, out sItemName[i]);
													sItemName[i] = ChangeUnknownNameForTree(sItemName[i]);
												}
												tn = new TreeNode(sItemName[i] + "(S"+ i.ToString() + ")");
												tn.ImageIndex = 12;
												tn.SelectedImageIndex = 13;
												tn.Tag = i;

												e.Nodes.Add(tn);
											}
										}
										treeView1.EndUpdate();

										if(sItemName.Length == 4)
											AdamType = Adam5000Type.Adam5000;
										else
											AdamType = Adam5000Type.Adam5000E;

										frmAdam5000 = new FormAdam5000(ref statusBarMain, ref adamCom, 
											iSelectAddress, AdamType, false, this.Width, this.Height);
										Form frmTemp = frmAdam5000;
										this.panelMain.ScrollBarEnable(ref frmTemp);

										frmAdam5000.Show();
									}
									else
									{
										statusBarMain.Text = "Failed to get slot information!";
										
										// Every failure on user-defined entries switches the node
										// to images 30/31. On external-COM nodes the failure is
										// only reported in the status bar.
										e.ImageIndex = 30;
										e.SelectedImageIndex = 31;
									}
								}
								else
								{
									statusBarMain.Text = "Failed to connect the 5000/485 according to the address!";
									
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
						else if(dsUserDfd.Tables[e.Parent.Text].Rows[e.Index]["AdamType"].ToString() == "Adam5000Tcp")
						{
							// if table is null (00_Sometimes table is null)
							if(dsUserDfd.Tables[e.Parent.Text] == null) return;
							if(dsUserDfd.Tables[e.Parent.Text].Rows.Count <= e.Index ) return;
							
							// GetNETsetting fills m_iTimeout from the row. Its first three
							// elements become the socket timeouts below and are also passed on to
							// the TCP form.
							GetNETsetting(dsUserDfd.Tables[e.Parent.Text].Rows[e.Index], ref m_iTimeout);
							strIP = dsUserDfd.Tables[e.Parent.Text].Rows[e.Index]["IP"].ToString();

							// An IP of "0" skips the whole branch: no connection is made, no
							// status is set, and the node keeps its children.
							if(strIP != "0")
							{
								e.Nodes.Clear();					
					
								adamUDP = new AdamSocket();
								adamUDP.SetTimeout(m_iTimeout[0], m_iTimeout[1], m_iTimeout[2]); 
								
								// The socket is opened over TCP here. The network-search branches
								// below use UDP.
								if(adamUDP.Connect(Advantech.Adam.AdamType.Adam5000Tcp, strIP, ProtocolType.Tcp))
								{
									if(adamUDP.Configuration().GetSlotInfo(out sItemName))
									{
										treeView1.BeginUpdate();
										for(i=0; i<sItemName.Length; i++)
										{
											if(sItemName[i].Length > 0)
											{
												if(sItemName[i] == "5000AI" || sItemName[i] == "5000AO" ||
													sItemName[i] == "5000DI" || sItemName[i] == "5000DO")
												{
													// Network modules are addressed without a module
													// address, unlike the serial calls that take
													// iSelectAddress.
													adamUDP.AnalogInput().GetUnknownModuleName(i, out sItemName[i]);
													sItemName[i] = ChangeUnknownNameForTree(sItemName[i]);
												}
												tn = new TreeNode(sItemName[i] + "(S"+ i.ToString() + ")");
												tn.ImageIndex = 12;
												tn.SelectedImageIndex = 13;
												tn.Tag = i;
					
												e.Nodes.Add(tn);
											}
										}
										treeView1.EndUpdate();

										adamInfo = new AdamInformation();
										if(adamUDP.Configuration().GetModuleName(out strType))
										{
											// GetManualDeviceInfo fills adamInfo for this IP. If
											// it returns false, no form is shown and the status
											// text is left unchanged.
											if(GetManualDeviceInfo(ref adamUDP, ref adamInfo, strIP, Advantech.Adam.AdamType.Adam5000Tcp, strType))
											{
												// for Searching before tree item insert local 5000TCP device
												if(adamList_Group != null)
												{
													// An existing list is replaced with a fresh one, so
													// it holds only this device, which is why iSelect is
													// 0 below.
													adamList_Group = null;
													adamList_Group = new ArrayList();
												}

												adamList_Group.Add(adamInfo);
												iSelect = 0;

												// The flag is true for a device reached from a
												// user-defined row and false for one picked from
												// adamList.
												frmAdamTCPLocal.b5000TCPmanual = true;
												frmAdamTCPLocal.ReInitialize(ref statusBarMain, ref treeView1, iSelect, 
													ref adamList_Group, ref adamUDP, m_iTimeout, this.Width, this.Height);
												frmAdamTCPLocal.Visible = true;
												Form frmTemp = frmAdamTCPLocal;
												this.panelMain.ScrollBarEnable(ref frmTemp);

												frmAdamTCPLocal.Show();
											}
											// Only the local reference is dropped. adamList_Group
											// still holds the device information passed to the
											// form.
											adamInfo = null;
										}
										else
										{
											statusBarMain.Text = "Failed to get module name!";
											e.ImageIndex = 30;
											e.SelectedImageIndex = 31;
										}
									}
									else
									{
										statusBarMain.Text = "Failed to get slot information!";
										e.ImageIndex = 30;
										e.SelectedImageIndex = 31;
									}
								}
								else
								{
									statusBarMain.Text = "Failed to connect the 5000TCP!";
									e.ImageIndex = 30;
									e.SelectedImageIndex = 31;
								}
							}
						}
					}
				}
				else
				{
					// 'Search Network' or 'Internet configuration' state
					if(e.Parent.ImageIndex == 4)
					{
						// Under a search parent, the node's Tag is an index into adamList, which
						// supplies the device IP.
						iSelect = Convert.ToInt32(e.Tag);

						adamInfo = (AdamInformation)adamList[iSelect];
						ip = adamInfo.IP;
						strIP = String.Format("{0}.{1}.{2}.{3}", ip[0], ip[1], ip[2], ip[3]);

						e.Nodes.Clear();					
						adamUDP = new AdamSocket();
						// The result of Connect is not checked. Success of GetSlotInfo alone
						// decides whether the local or the other form is shown.
						adamUDP.Connect(Advantech.Adam.AdamType.Adam5000Tcp, strIP, ProtocolType.Udp);
						if(adamUDP.Configuration().GetSlotInfo(out sItemName))
						{
							treeView1.BeginUpdate();
							for(i=0; i<sItemName.Length; i++)
							{
								if(sItemName[i].Length > 0)
								{
									if(sItemName[i] == "5000AI" || sItemName[i] == "5000AO" ||
										sItemName[i] == "5000DI" || sItemName[i] == "5000DO")
									{
										adamUDP.AnalogInput().GetUnknownModuleName(i, out sItemName[i]);
										sItemName[i] = ChangeUnknownNameForTree(sItemName[i]);
									}
									tn = new TreeNode(sItemName[i] + "(S"+ i.ToString() + ")");
									tn.ImageIndex = 12;
									tn.SelectedImageIndex = 13;
									tn.Tag = i;
					
									e.Nodes.Add(tn);
								}
							}
							e.Expand();
							treeView1.EndUpdate();

							frmAdamTCPLocal.b5000TCPmanual = false;
							frmAdamTCPLocal.ReInitialize(ref statusBarMain, ref treeView1, iSelect, 
								ref adamList, ref adamUDP, m_iTimeout, this.Width, this.Height);
							frmAdamTCPLocal.Visible = true;
							Form frmTemp = frmAdamTCPLocal;
							this.panelMain.ScrollBarEnable(ref frmTemp);

							frmAdamTCPLocal.Show();
						}
						else
						{
							// When slot information cannot be read, the user is told, and the
							// device is then shown in frmAdamTCPOther instead of frmAdamTCPLocal.
							MessageBox.Show("Failed to connect! Please check subnet mask or IP address.", 
								"Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

							iSelect = Convert.ToInt32(e.Tag);

							adamInfo = (AdamInformation)adamList[iSelect];
							ip = adamInfo.IP;
							strIP = String.Format("{0}.{1}.{2}.{3}", ip[0], ip[1], ip[2], ip[3]);

							// The first socket is disconnected before a new one replaces it, so
							// the form is handed a fresh connection.
							adamUDP.Disconnect();
							adamUDP = new AdamSocket();
							adamUDP.Connect(Advantech.Adam.AdamType.Adam5000Tcp, strIP, ProtocolType.Udp);

							frmAdamTCPOther.ReInitialize(ref statusBarMain, ref treeView1, iSelect, 
								ref adamList, ref adamUDP, m_iTimeout, this.Width, this.Height);
							frmAdamTCPOther.Visible = true;
							Form frmTemp = frmAdamTCPOther;
							this.panelMain.ScrollBarEnable(ref frmTemp);

							frmAdamTCPOther.Show();
						}
					}
					else if(e.Parent.ImageIndex == 6)
					{
						// Under this parent, no slots are read and no children are built. The
						// device goes straight to frmAdamTCPOther.
						iSelect = Convert.ToInt32(e.Tag);

						adamInfo = (AdamInformation)adamList[iSelect];
						ip = adamInfo.IP;
						strIP = String.Format("{0}.{1}.{2}.{3}", ip[0], ip[1], ip[2], ip[3]);

						adamUDP = new AdamSocket();
						adamUDP.Connect(Advantech.Adam.AdamType.Adam5000Tcp, strIP, ProtocolType.Udp);
						frmAdamTCPOther.ReInitialize(ref statusBarMain, ref treeView1, iSelect, 
							ref adamList, ref adamUDP, m_iTimeout, this.Width, this.Height);
						frmAdamTCPOther.Visible = true;
						Form frmTemp = frmAdamTCPOther;
						this.panelMain.ScrollBarEnable(ref frmTemp);

						frmAdamTCPOther.Show();
					}
				}
			}
			// For 5000-Group
			else if(e.ImageIndex == 12)
			{
				// Slot children created above carry image 12, so selecting a slot lands here.
				treeViewAfterSelect_5k_50XX(e);
			}
			else if(e.ImageIndex == 36)	// ADAM-PM 5000
			{
				if(e.Parent.ImageIndex == 2)	
				{	
					// 'External Com' state
					iSelectCom = Convert.ToInt32(e.Parent.Tag);
					iSelectAddress = Convert.ToInt32(e.Tag);
					e.Nodes.Clear();	
				
					adamCom = new AdamCom(iSelectCom);
					if(adamCom.OpenComPort())
					{
						// On the image-36 paths, checksum is always on, with no per-node choice as
						// on the image-10/20 paths.
						adamCom.Checksum = true;
						
						adamCom.SetComPortState(comSet[adamCom.GetPortNum()].Baudrate, 
							comSet[adamCom.GetPortNum()].Databits, comSet[adamCom.GetPortNum()].Parity, 
							comSet[adamCom.GetPortNum()].Stopbits);
						adamCom.SetComPortTimeout(comSet[iSelectCom].Timeout, 
							comSet[iSelectCom].Timeout, 0, comSet[iSelectCom].Timeout, 0);

						// This replaces the timeouts just set with 2000 for the slot discovery
						// reads. The comSet timeout is restored before adamCom is handed to the
						// form.
						adamCom.SetComPortTimeout(2000, 2000, 0, 2000, 0);
						// Read Slot Status
						if(adamCom.Modbus(iSelectAddress).ReadHoldingRegs(0x2715, 4, out ip))
						{
							// ip is reused as the byte buffer, and one name slot is made for each
							// byte returned.
							sItemName = new string[ip.Length];

							for(i=0;i<ip.Length;i++)
							{
								// Each status byte maps to a card name. Unknown codes give an
								// empty name, and that slot is then skipped when nodes are added.
								switch(ip[i])
								{
									case 0x04:	sItemName[i] = "5017";		break;
									case 0x05:	sItemName[i] = "5018";		break;

									case 0x38:	// 5000AI
										// The name is read from a per-slot register block 4
										// registers apart, e.g. slot 2 reads from 0x2711 + 8.
										if(adamCom.Modbus(iSelectAddress).ReadAdvantechRegs(0x2711+(4*i), 4, out aiUnit))
										{
											// convert to string
											sItemName[i] = Encoding.ASCII.GetString(aiUnit, 0, aiUnit.Length);
											// The ASCII text is cut at its first carriage return,
											// e.g. "ABC\rxyz" becomes "ABC". With no carriage
											// return, continue moves to the next slot and keeps
											// the full text.
											if(sItemName[i].IndexOf("\r") == -1)
											{
												continue;
											}
											sItemName[i] = sItemName[i].Substring(0, sItemName[i].IndexOf("\r"));
										}
										else
										{
											// A failed read leaves the slot nameless, so no node
											// is added for it.
											sItemName[i] = "";
										}
										break;

									case 0x18:	sItemName[i] = "5024";		break;

									case 0x10:	sItemName[i] = "5050";		break;
									case 0x11:	sItemName[i] = "5051";		break;
									case 0x15:	sItemName[i] = "5055";		break;
									case 0x12:	sItemName[i] = "5056";		break;
									case 0x13:	sItemName[i] = "5068";		break;
									case 0x69:	sItemName[i] = "5069";		break;
									case 0x14:	sItemName[i] = "5060";		break;
									case 0x0f:	sItemName[i] = "5052";		break;
									case 0x0c:	sItemName[i] = "5017H";		break;
									case 0x06:	sItemName[i] = "5080";		break;
									case 0x81:	sItemName[i] = "5081";		break;				
									case 0x09:	sItemName[i] = "5013";		break;
									case 0x17:	sItemName[i] = "5017UH";	break;
									default:	sItemName[i] = "";			break;
								}
							}

							// Tree View
							treeView1.BeginUpdate();
							for(i=0; i<sItemName.Length; i++)
							{
								if(sItemName[i].Length > 0)
								{
									tn = new TreeNode(sItemName[i] + "(S"+ i.ToString() + ")");
									tn.ImageIndex = 12;
									tn.SelectedImageIndex = 13;
									tn.Tag = i;

									e.Nodes.Add(tn);
								}
							}
							e.Expand();
							treeView1.EndUpdate();

							strType = "";
							if(adamCom.Modbus(iSelectAddress).ReadHoldingRegs(0x2711, 2, out ip))
							{
								// Each of the two bytes is written as two hex digits, e.g. 0x12
								// and 0x34 give "1234". If the read fails, strType stays empty and
								// the model becomes Adam5000E.
								strType = ip[0].ToString("X02") + ip[1].ToString("X02");
							}
							if(strType == "5485")		// only High-5485 supports ADAM-5000 Protocol
								AdamType = Adam5000Type.Adam5000;
							else
								AdamType = Adam5000Type.Adam5000E;
							
							// The configured timeout is restored so that the 2000 value applies
							// only to the discovery reads above.
							adamCom.SetComPortTimeout(comSet[iSelectCom].Timeout, comSet[iSelectCom].Timeout, 0, comSet[iSelectCom].Timeout, 0);

							frmAdam5000 = new FormAdam5000(ref statusBarMain, ref adamCom, iSelectAddress, AdamType, true, 
								this.Width, this.Height);
							Form frmTemp = frmAdam5000;
							this.panelMain.ScrollBarEnable(ref frmTemp);

							frmAdam5000.Show();
						}
						else
						{
							statusBarMain.Text = "Failed to get slot information!";
						}
					}
					else
					{
						statusBarMain.Text = "Failed to open COM port!";
					}
				}
				else if(e.Parent.ImageIndex == 25)	// User Defined Software
				{
					// Only rows whose AdamType is "Adam5000" are handled in this branch. Any other
					// row type leaves the node unchanged.
					if(dsUserDfd.Tables[e.Parent.Text] == null) return;
					if(dsUserDfd.Tables[e.Parent.Text].Rows.Count <= e.Index ) return;

					if(dsUserDfd.Tables[e.Parent.Text].Rows[e.Index]["AdamType"].ToString() == "Adam5000")
					{
						iSelectCom = Convert.ToInt32(dsUserDfd.Tables[e.Parent.Text].Rows[e.Index]["ComPort"].ToString());
						iSelectAddress = Convert.ToInt32(dsUserDfd.Tables[e.Parent.Text].Rows[e.Index]["Address"].ToString());

						e.Nodes.Clear();					
	
						adamCom = new AdamCom(iSelectCom);
						
						int Timeout = 500, Delay = 500;
						Baudrate Baud = Baudrate.Baud9600;
						Databits Data = Databits.Bits8;
						Parity Pari = Parity.None;
						Stopbits Stop = Stopbits.Bit1;

						GetCOMsetting(ref Timeout, ref Delay, ref Baud, ref Data, ref Pari, ref Stop, 
							dsUserDfd.Tables[e.Parent.Text].Rows[e.Index]);

						if(adamCom.OpenComPort())
						{
							// The row's serial settings are applied first. The discovery timeout
							// then overrides only the timeouts, as on the external-COM path.
							adamCom.Checksum = true;
						
							adamCom.SetComPortState(Baud, Data, Pari, Stop);
							adamCom.SetComPortTimeout(Timeout, Timeout, 0, Timeout, 0);

							// This discovery timeout is replaced by the row's Timeout again before
							// the form is created.
							adamCom.SetComPortTimeout(2000, 2000, 0, 2000, 0);

							// Read Slot Status
							if(adamCom.Modbus(iSelectAddress).ReadHoldingRegs(0x2715, 4, out ip))
							{
								sItemName = new string[ip.Length];

								for(i=0;i<ip.Length;i++)
								{
									switch(ip[i])
									{
										case 0x04:	sItemName[i] = "5017";		break;
										case 0x05:	sItemName[i] = "5018";		break;

										case 0x38:	// 5000AI
											if(adamCom.Modbus(iSelectAddress).ReadAdvantechRegs(0x2711+(4*i), 4, out aiUnit))
											{
												// convert to string
												sItemName[i] = Encoding.ASCII.GetString(aiUnit, 0, aiUnit.Length);
												if(sItemName[i].IndexOf("\r") == -1)
												{
													continue;
												}
												sItemName[i] = sItemName[i].Substring(0, sItemName[i].IndexOf("\r"));
											}
											else
											{
												sItemName[i] = "";
											}
											break;

										case 0x18:	sItemName[i] = "5024";		break;

										case 0x10:	sItemName[i] = "5050";		break;
										case 0x11:	sItemName[i] = "5051";		break;
										case 0x15:	sItemName[i] = "5055";		break;
										case 0x12:	sItemName[i] = "5056";		break;
										case 0x13:	sItemName[i] = "5068";		break;
										case 0x69:	sItemName[i] = "5069";		break;
										case 0x14:	sItemName[i] = "5060";		break;
										case 0x0f:	sItemName[i] = "5052";		break;
										case 0x0c:	sItemName[i] = "5017H";		break;
										case 0x06:	sItemName[i] = "5080";		break;
										case 0x81:	sItemName[i] = "5081";		break;				
										case 0x09:	sItemName[i] = "5013";		break;
										case 0x17:	sItemName[i] = "5017UH";	break;
										default:	sItemName[i] = "";			break;
									}
								}

								// Tree View
								treeView1.BeginUpdate();
								for(i=0; i<sItemName.Length; i++)
								{
									if(sItemName[i].Length > 0)
									{
										tn = new TreeNode(sItemName[i] + "(S"+ i.ToString() + ")");
										tn.ImageIndex = 12;
										tn.SelectedImageIndex = 13;
										tn.Tag = i;

										e.Nodes.Add(tn);
									}
								}
								e.Expand();
								treeView1.EndUpdate();

								strType = "";
								if(adamCom.Modbus(iSelectAddress).ReadHoldingRegs(0x2711, 2, out ip))
								{
									strType = ip[0].ToString("X02") + ip[1].ToString("X02");
								}
								if(strType == "5485")		// only High-5485 supports ADAM-5000 Protocol
									AdamType = Adam5000Type.Adam5000;
								else
									AdamType = Adam5000Type.Adam5000E;
								
								// The timeout read from the row is restored here, not a comSet
								// value, because this connection came from dsUserDfd.
								adamCom.SetComPortTimeout(Timeout, Timeout, 0, Timeout, 0);

								frmAdam5000 = new FormAdam5000(ref statusBarMain, ref adamCom, iSelectAddress, AdamType, true, 
									this.Width, this.Height);
								Form frmTemp = frmAdam5000;
								this.panelMain.ScrollBarEnable(ref frmTemp);

								frmAdam5000.Show();
							}
							else
							{
								statusBarMain.Text = "Failed to get slot information!";
										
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
				}
			}
		}

		// 5k_50;  imgIdx == null : By base.dll define index;   imgIdx != null : Use Driver's file
		private void Integrate5k_50xx(int[] imgIdx)
		{
			// The DLL name and path stay empty until the INI lookup and the driver choice fill
			// them.
			string strDLLName = "", strDLLPath = "", strClassName = "";
			string strChoiceDriver;		// for 5k_50 + AdxRs232 or TcpIp

			try
			{
				Assembly plugInAssembly;
				object	instance;
				Type	classType;

				string[] sArray = null;
				const string strSeparator = "\\";
				char[] charSeparator = strSeparator.ToCharArray();
				// The selected node's full path is split on backslashes. The second segment holds
				// the text whose 4 characters before "(" pick the INI section, e.g. "Dev1234(x)"
				// gives "1234".
				string strFullPath = treeView1.SelectedNode.FullPath;
				sArray = strFullPath.Split(charSeparator);
				int iPos = sArray[1].IndexOf("(");
				// If that segment has no "(" or fewer than 4 characters before it, Substring
				// throws. The catch below then reports the failure.
				string strFilter = sArray[1].Substring(iPos-4, 4);

				string strDllDir="";
				if(!GetAdamNETAppDir(out strDllDir))
				{
					MessageBox.Show("Failed to get install directory path!", "Error", 
						MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				// Separators in the relative plug-in folder are converted to the platform's
				// separator before the folder is appended to the install path.
				strDllDir += @"\program\plug\".Replace('\\', System.IO.Path.DirectorySeparatorChar);
                
				string strFileName = strDllDir + @"AdvLibDef.ini";
				// The INI file maps the 4-character section to a DLL name. A failed lookup shows a
				// message and ends the method before any assembly is loaded.
				bool bResult = INI_read_write.GetProfileStringEx(strFilter, "DllName", ref strDLLName, strFileName);
				if(!bResult)
				{
					MessageBox.Show("Device is not supported");
					return;
				}
				strDLLPath = strDllDir + strDLLName + ".dll";
				strClassName = "BaseClass";
				string sName = strDLLName + "." + strClassName;

				// Each plug-in must expose a class named BaseClass inside a namespace equal to its
				// DLL name. Activator.CreateInstance needs a public parameterless constructor for
				// it.
				plugInAssembly = System.Reflection.Assembly.LoadFrom(strDLLPath);
				classType  = plugInAssembly.GetType(sName);
				instance = System.Activator.CreateInstance(classType);

				MethodInfo method = classType.GetMethod("GetTargetAssemble");
				// The plug-in is given the full tree path and returns the driver to use. An empty
				// answer ends the method with the tree and forms unchanged.
				strChoiceDriver = (string)method.Invoke(instance, new object[] {
																			treeView1.SelectedNode.FullPath
																		  });
				if(strChoiceDriver == "")
				{
					return;
				}
				// When the driver names a different plug-in, that DLL's BaseClass replaces the
				// first one. plugInAssembly then points at it, so the tree nodes and the form below
				// both come from the chosen driver.
				if(strChoiceDriver != strDLLName)
				{
					strDLLPath = strDllDir + strChoiceDriver + ".dll";
					strClassName = "BaseClass";
					sName = strChoiceDriver + "." + strClassName;

					plugInAssembly = System.Reflection.Assembly.LoadFrom(strDLLPath);
					classType  = plugInAssembly.GetType(sName);
					instance = System.Activator.CreateInstance(classType);
				}
				
				TreeNodeCollection tnc;
				// With no image indices supplied, the plug-in chooses its own images. Otherwise
				// the array is passed through to GetTreeNodes_ImgIdx.
				if(imgIdx == null)
				{
					method = classType.GetMethod("GetTreeNodes");
					tnc = (TreeNodeCollection)method.Invoke(instance, new object[] {
																					treeView1.SelectedNode.FullPath
																			  });
				}
				else
				{
					method = classType.GetMethod("GetTreeNodes_ImgIdx");
					tnc = (TreeNodeCollection)method.Invoke(instance, new object [] {
																				treeView1.SelectedNode.FullPath,
																				imgIdx
																				});
				}
				// Existing children are removed first, so the returned nodes replace them rather
				// than accumulate.
				treeView1.SelectedNode.Nodes.Clear();
				treeView1.BeginUpdate();
				// A null collection leaves the node without children, but the node is still
				// expanded and the driver's form is still shown.
				if(tnc != null)
				{
					for(int j=0; j<tnc.Count; j++)
					{
						treeView1.SelectedNode.Nodes.Add(tnc[j]);
					}
				}
				treeView1.SelectedNode.ExpandAll();
				treeView1.EndUpdate();

				// The form class is expected in the chosen driver's assembly, in its namespace,
				// under the name "Form" followed by the driver name.
				strClassName = "Form" + strChoiceDriver;
				sName = strChoiceDriver + "." + strClassName;

				classType  = plugInAssembly.GetType(sName);
				instance = System.Activator.CreateInstance(classType);
				// ProgForm now holds the plug-in form. The cast throws into the catch below if
				// that class is not a Form.
				ProgForm = (Form)instance;

				Form frmTemp = ProgForm;
				this.panelMain.ScrollBarEnable(ref frmTemp);

				ProgForm.Show();
			}
			catch(Exception ex)
			{
				// Any failure in loading, reflection or invocation ends up here, and the exception
				// text is shown after the status message.
				statusBarMain.Text = "Failed to find the dll file of local system!";
				MessageBox.Show(ex.Message);
				return;
			}
		}
	}
}
