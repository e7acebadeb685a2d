/*
 * Handles a tree selection of an ADAM-5000 module node. When the node shows device image 12, the
 * image indexes of its parent and grandparent decide how the module is reached: an ADAM-5550 local
 * driver, a serial port set up from comSet, a TCP/IP group whose module is looked up in adamList,
 * or a user-defined group whose serial or TCP settings come from a row of dsUserDfd. Each route
 * opens its link and configures it, then clears the node's children and may add channel nodes
 * between BeginUpdate and EndUpdate. It then builds a panel form for the module type, enables its
 * scroll bars and shows it. The routes share FormMain fields: the adamCtl, adamCom, adamModbus and
 * adamUDP connection objects and the per-type panel fields, each reassigned on every selection so
 * it refers to the latest one. TCP routes must pass a password check first, cached in m_sPwdBuf or
 * in the row's Password and Buffer columns.
 */
using System; 
using System.Threading; 
using System.Runtime.InteropServices; 
using System.Windows.Forms; 
using System.Data.OleDb; 
using System.Xml.XPath; 

using Advantech.Common; 
using Advantech.Adam; 
using Advantech.AdamForm; 
using Advantech.ApaxForm; 
using Advantech.Redundancy.ADAM62U; 
using Advantech.Redundancy.ADAM3k5k; 
using Advantech.IOUserCtl; 
using Advantech.Adam5550.IntegrateForm; 

namespace AdamNET
{																						
	public partial class FormMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// The argument is the selected TreeNode itself, not event arguments. A node whose
		/// ImageIndex is not 12 gets only the status text reset. A device whose parent and
		/// grandparent images match none of the tested values also ends with nothing else done,
		/// because the chain of else-if tests has no final else.
		/// </summary>
		void treeViewAfterSelect_5k_50XX( TreeNode e )
		{
			// Reset before any route runs, so a message left by an earlier selection is replaced.
			// The password, address-mode and user-defined TCP connect failures overwrite it later.
			// Paths that fail with a message box leave this text in place.
			statusBarMain.Text = "It is ready!" ;	

			if( 12 == e.ImageIndex )	//Is a device ?
			{
				// Scratch locals shared by every route. iBoard holds a different thing in each
				// one: the selected node's own tag in the 5550 route, the parent tag in the
				// serial-port route, an adamList index in the TCP group route, and the row's
				// Address column in the user-defined serial routes.
				int iBoard, iPortNum, iSlot, iChannelCount, i ;
				string szIP ;
				byte[] ip ;
				AdamInformation adamInfo ;
				TreeNode nodeTemp ;
				Adam5000Type adamType ;
				Form frmTemp ;

				// Only the parent is tested here, while the later routes test the grandparent.
				// Because this comes first in the else-if chain, a module under an image-34 parent
				// always takes the 5550 route, whatever image its grandparent shows.
				if( 34 == e.Parent.ImageIndex ) //check the upper level is an ADAM-5550 connection ?
				{	
					//In 55XX mode
					iBoard = Convert.ToInt32( e.Tag ) ;

					// A new AdamControl replaces the shared adamCtl field on every selection. Each
					// 5550 panel below receives that field by ref, so it gets the field variable
					// itself and not a copy of the reference.
					adamCtl = new AdamControl() ;
				
					// If the driver does not open, nothing below runs: the node keeps its
					// children, no panel is created, and only the error box appears.
					if( adamCtl.OpenDevice() )
					{	
						// Cleared only after the driver has opened. Clearing before adding means
						// that selecting the same module again rebuilds its children instead of
						// doubling them.
						e.Nodes.Clear() ;

						// The module type is parsed from the node's display text. The text must
						// name a model listed below for any case other than default to be chosen.
						adamType = GetAdam5000Type( e.Text ) ;
						switch( adamType )
						{
							case Adam5000Type.Adam5013 : //5013
							case Adam5000Type.Adam5017 : //5017
							case Adam5000Type.Adam5018 : //5018

								// Each case stores its panel in its own FormMain field, replacing
								// any earlier reference. The analog 5550 panels get statusBarMain
								// and adamCtl by ref, the board, the type, the first entry of
								// m_ScanTime_LocalSys as scan time, and the main form's width and
								// height.
								frmAdam5013_17_18_A5550 =
									new Advantech.Adam5550.FormAdam5013_17_18_A5550( ref statusBarMain, 
									                                                 ref adamCtl, 
									                                                 iBoard, 
									                                                 adamType, 
									                                                 m_ScanTime_LocalSys[ 0 ],
									                                                 this.Width,this.Height ) ;

								// ScrollBarEnable takes its argument by ref. A ref argument must
								// have exactly the declared parameter type, so the derived panel
								// is first copied into the Form-typed local frmTemp.
								frmTemp = frmAdam5013_17_18_A5550 ;
								panelMain.ScrollBarEnable( ref frmTemp ) ;
								// Show comes after ScrollBarEnable, so the scroll setting is
								// applied before the panel appears. The same order is kept in
								// every case of every route.
								frmAdam5013_17_18_A5550.Show() ;
								break ;

							// These four analog types share one 5550 panel class, which receives
							// the exact type in adamType. The serial and TCP routes split the same
							// four types between two classes instead.
							case Adam5000Type.Adam5017H : //15017
							case Adam5000Type.Adam5017UH : //25017
							case Adam5000Type.Adam5017P : //35017
							case Adam5000Type.Adam5018P : //15018

								frmAdam5017H_17UH_18P_A5550 =
									new Advantech.Adam5550.FormAdam5017H_17UH_18P_A5550( ref statusBarMain, 
									                                                     ref adamCtl, 
									                                                     iBoard, 
									                                                     adamType, 
									                                                     m_ScanTime_LocalSys[ 0 ],
									                                                     this.Width,this.Height ) ;

								frmTemp = frmAdam5017H_17UH_18P_A5550 ;
								panelMain.ScrollBarEnable( ref frmTemp ) ;
								frmAdam5017H_17UH_18P_A5550.Show() ;

								break ;

							// The 5024 adds no child nodes in any route of this method; each route
							// only opens its panel.
							case Adam5000Type.Adam5024 : //5024

								frmAdam5024_A5550 =
									new Advantech.Adam5550.FormAdam5024_A5550( ref statusBarMain, 
									                                           ref adamCtl, 
									                                           iBoard, 
									                                           adamType, 
									                                           m_ScanTime_LocalSys[ 0 ],
									                                           this.Width,this.Height ) ;

								frmTemp = frmAdam5024_A5550 ;
								panelMain.ScrollBarEnable( ref frmTemp ) ;
								frmAdam5024_A5550.Show() ;									
								
								break ;

							// All eight digital I/O types share one 5550 panel. Unlike the analog
							// panels, its constructor takes no width and height.
							case Adam5000Type.Adam5050 : //5050
							case Adam5000Type.Adam5051 : //5051
							case Adam5000Type.Adam5052 : //5052
							case Adam5000Type.Adam5055 : //5055
							case Adam5000Type.Adam5056 : //5056
							case Adam5000Type.Adam5060 : //5060
							case Adam5000Type.Adam5068 : //5068
							case Adam5000Type.Adam5069 : //5069

								frmAdam50XXDIO_A5550 = 
									new Advantech.Adam5550.FormAdam50XXDIO_A5550( ref statusBarMain, 
									                                              ref adamCtl, 
									                                              iBoard, 
									                                              adamType, 
									                                              m_ScanTime_LocalSys[ 0 ] ) ;

								frmTemp = frmAdam50XXDIO_A5550 ;
								panelMain.ScrollBarEnable( ref frmTemp ) ;
								frmAdam50XXDIO_A5550.Show() ;
								break ;

							// 5053 and 5057 use a separate 5550 digital panel class, which is also
							// built without the form size.
							case Adam5000Type.Adam5053 : //5053
							case Adam5000Type.Adam5057 : //5057

								frmAdam50XXDIO_M_A5550 = 
									new Advantech.Adam5550.FormAdam50XXDIO_M_A5550( ref statusBarMain, 
									                                                ref adamCtl, 
									                                                iBoard, 
									                                                adamType, 
									                                                m_ScanTime_LocalSys[ 0 ] ) ;

								frmTemp = frmAdam50XXDIO_M_A5550 ;
								panelMain.ScrollBarEnable( ref frmTemp ) ;
								frmAdam50XXDIO_M_A5550.Show() ;
								break ;

							// In the 5550 route, selecting a 5080 clears the node's children and
							// then opens no panel.
							case Adam5000Type.Adam5080 : //5080
								break ;

							case Adam5000Type.Adam5081 : //5081

								// Only four DO nodes are built for a 5081 in this route, with no
								// counter-channel nodes before them.
								iChannelCount = 4 ;

								for( i = 0 ; i < iChannelCount ; i++ )
								{
									nodeTemp = new TreeNode( "DO-"+ i.ToString() ) ;
									nodeTemp.ImageIndex = 14 ;
									nodeTemp.SelectedImageIndex = 15 ;
									// DO tags are offset by 100, so their range does not overlap
									// the channel tags, which start at 0. For example, DO-0 is
									// tagged 100 and DO-3 is tagged 103.
									nodeTemp.Tag = i + 100 ;
									e.Nodes.Add( nodeTemp ) ;
								} 

								treeView1.EndUpdate() ;

								frmAdam5081_A5550 = 
									new Advantech.Adam5550.FormAdam5081_A5550( ref statusBarMain, 
									                                           ref adamCtl, 
									                                           iBoard, 
									                                           adamType, 
									                                           m_ScanTime_LocalSys[ 0 ] ,
									                                           this.Width,this.Height) ;

								frmTemp = frmAdam5081_A5550 ;
								panelMain.ScrollBarEnable( ref frmTemp ) ;
								frmAdam5081_A5550.Show() ;
								break ;

							case Adam5000Type.Adam5202 : //5202
							case Adam5000Type.Adam5240 : //5240
							{
								// iMap stays null for a 5240. That type therefore reaches
								// Integrate5k_50xx exactly as the default case does.
								int[] iMap = null ;

								if( Adam5000Type.Adam5202 == adamType )
								{
									iMap = new int[ 4 ] ;
									for( i = 0 ; i < iMap.Length ; i++ )
									{
										// For a 5202 the map holds four consecutive values
										// starting at 38: index 0 gets 38, index 1 gets 39, and
										// index 3 gets 41.
										iMap[ i ] = 38 + i ;
									}
								}

								Integrate5k_50xx( iMap ) ;
								break ;
							}
							// The 5091 panel is built from the selected tree node alone, passed by
							// ref, with no driver, board or scan time. adamCtl has still been
							// opened above by this point.
							case Adam5000Type.Adam5091 : //5091

								frmAdam5091_A5550 =
									new Advantech.Adam5550.FormAdam5091_A5550( ref e ) ;
								frmTemp = frmAdam5091_A5550 ;
								panelMain.ScrollBarEnable( ref frmTemp ) ;
								frmAdam5091_A5550.Show() ;
								break ;

							default:
								
								// Any module type not matched by an earlier case is passed to
								// Integrate5k_50xx with a null map.
								Integrate5k_50xx( null ) ;
								break ;

						} // end switch( adamType )
	
					} // end if( adamCtl.OpenDevice() )
					else
					{
						// MessageBox.Show is modal, so the handler waits here until the user
						// closes the box.
						MessageBox.Show( "Failed to open ADAM-5550 device driver!", "Error", 
						                 MessageBoxButtons.OK, MessageBoxIcon.Information ) ;  
					}

					// Ends the method after the 5550 route whether or not the driver opened.
					return ;

				} //end if( 34 == e.Parent.ImageIndex )

				else if( 2 == e.Parent.Parent.ImageIndex ) //check the upper level is a serial port ?
				{		
					
					// Parents with image 10 and image 20 are handled alike except for the checksum
					// choice below. Image 36 has its own branch further down. Any other parent
					// image under a serial port falls through with nothing done.
					if( 10 == e.Parent.ImageIndex ||
						20 == e.Parent.ImageIndex)			//Is a COM typeAdam ?
					{									
						// The grandparent tag is the port number, used both to open the port and
						// to index comSet. The parent tag becomes iBoard, and the selected node's
						// tag becomes iSlot for the panels.
						iPortNum = Convert.ToInt32( e.Parent.Parent.Tag ) ;	
						
						iBoard = Convert.ToInt32( e.Parent.Tag ) ;	
						
						iSlot = Convert.ToInt32( e.Tag ) ;		
						
						// A new AdamCom replaces the shared adamCom field on every selection. The
						// panels built below take that field by ref.
						adamCom = new AdamCom( iPortNum ) ; 	

						// If the port does not open, no port settings are applied, the node's
						// children stay as they were, and only the error box appears.
						if( adamCom.OpenComPort() ) //Open Com port.
						{	
							// Image 10 parents use no checksum and image 20 parents use a
							// checksum. This is set before any panel is constructed and handed the
							// same adamCom.
							if( 10 == e.Parent.ImageIndex )		
							{				
								adamCom.Checksum = false ;		
							}
							else
								adamCom.Checksum = true ;		
						

							// Baud rate, data bits, parity and stop bits come from the comSet
							// entry indexed by the port number the AdamCom reports. That AdamCom
							// was created from iPortNum.
							adamCom.SetComPortState( comSet[ adamCom.GetPortNum() ].Baudrate,
								comSet[ adamCom.GetPortNum() ].Databits, 
								comSet[ adamCom.GetPortNum() ].Parity, 
								comSet[ adamCom.GetPortNum() ].Stopbits ) ;

							// The configured Timeout fills the first, second and fourth arguments,
							// and the third and fifth are zero. This call indexes comSet directly
							// with iPortNum.
							adamCom.SetComPortTimeout( comSet[ iPortNum ].Timeout, 
								comSet[ iPortNum ].Timeout, 
								0, 
								comSet[ iPortNum ].Timeout, 
								0 ) ;

			
							// Cleared only after the port is open and configured. A failed open
							// therefore keeps the old children, and a successful one rebuilds them
							// instead of appending a second set.
							e.Nodes.Clear() ;
			
							// A C# switch with no matching case and no default does nothing. So a
							// type missing from the cases below leaves the node cleared with no
							// panel.
							Adam5000Type iAdam5000ModuleType = GetAdam5000Type( e.Text ) ; //get selected module type.

							switch( iAdam5000ModuleType )
							{
								case Adam5000Type.Adam5013 : //5013
								case Adam5000Type.Adam5017 : //5017
								case Adam5000Type.Adam5018 : //5018						
								
									// The channel count comes from AnalogInput for each type. The
									// number of Ch nodes follows the module model instead of a
									// fixed figure.
									iChannelCount = AnalogInput.GetChannelTotal( iAdam5000ModuleType ) ;

									// BeginUpdate and EndUpdate bracket the node additions, so the
									// tree redraws once after the loop instead of after each added
									// node.
									treeView1.BeginUpdate() ;

									for( i = 0 ; i < iChannelCount ; i++ )
									{
										// Channel nodes are named Ch-0, Ch-1 and so on, and each
										// is tagged with its zero-based index. Images 14 and 15
										// are used for the unselected and selected states.
										nodeTemp = new TreeNode( "Ch-"+ i.ToString() ) ;
										nodeTemp.ImageIndex = 14 ;
										nodeTemp.SelectedImageIndex = 15 ;
										nodeTemp.Tag = i ;
										e.Nodes.Add( nodeTemp ) ;
									}	
								
									treeView1.EndUpdate() ;
								
									// Serial panels take adamCom by ref, the board and slot, the
									// module type, comSet's ScanInterval for the port, a flag
									// passed as false in this image 10/20 route, and the main
									// form's size.
									frmAdam5013_17_18 = 
										new FormAdam5013_17_18( ref statusBarMain,  
										                        ref adamCom, 
										                        iBoard, 
										                        iSlot, 
										                        iAdam5000ModuleType, 
										                        comSet[ iPortNum ].ScanInterval,
                                                                false,
										                        this.Width,this.Height) ;

									frmTemp = frmAdam5013_17_18 ;
									panelMain.ScrollBarEnable( ref frmTemp ) ;
									frmAdam5013_17_18.Show() ;

									break ;
								case Adam5000Type.Adam5017H : //15017
								case Adam5000Type.Adam5017UH : //25017

									iChannelCount = AnalogInput.GetChannelTotal( iAdam5000ModuleType ) ;

									treeView1.BeginUpdate() ;

									for( i = 0 ; i < iChannelCount ; i++ )
									{
										nodeTemp = new TreeNode( "Ch-"+ i.ToString() ) ;
										nodeTemp.ImageIndex = 14 ;
										nodeTemp.SelectedImageIndex = 15 ;
										nodeTemp.Tag = i ;
										e.Nodes.Add( nodeTemp ) ;
									}
								
									treeView1.EndUpdate() ;
								
									// 5017H and 5017UH use a separate panel class from 5013, 5017
									// and 5018, and build the same Ch-node list from AnalogInput.
									frmAdam5017H_17UH_18P = 
										new FormAdam5017H_17UH_18P(ref statusBarMain,  
										                           ref adamCom, 
										                           iBoard, 
										                           iSlot, 
										                           iAdam5000ModuleType, 
										                           comSet[ iPortNum ].ScanInterval,
                                                                   false,
										                           this.Width,this.Height) ;

									frmTemp = frmAdam5017H_17UH_18P ;
									panelMain.ScrollBarEnable( ref frmTemp ) ;
									frmAdam5017H_17UH_18P.Show() ;
									break ;

								case Adam5000Type.Adam5024 : //5024

									frmAdam5024 = 
										new FormAdam5024( ref statusBarMain, 
										                  ref adamCom, 
										                  iBoard, 
										                  iSlot, 
										                  iAdam5000ModuleType, 
										                  comSet[ iPortNum ].ScanInterval,
                                                          false,
										                  this.Width,this.Height) ;

									frmTemp = frmAdam5024 ;
									panelMain.ScrollBarEnable( ref frmTemp ) ;
									frmAdam5024.Show() ;
									break ;

								case Adam5000Type.Adam5050 : //5050
								case Adam5000Type.Adam5051 : //5051
								case Adam5000Type.Adam5052 : //5052
								case Adam5000Type.Adam5055 : //5055
								case Adam5000Type.Adam5056 : //5056
								case Adam5000Type.Adam5060 : //5060
								case Adam5000Type.Adam5068 : //5068
								case Adam5000Type.Adam5069 : //5069

									// The digital I/O types add no child nodes in this route;
									// their panel opens directly after the clear.
									frmAdam50XXDIO = 
											new FormAdam50XXDIO( ref statusBarMain, 
											                     ref adamCom, 
											                     iBoard, 
											                     iSlot, 
											                     iAdam5000ModuleType, 
											                     comSet[ iPortNum ].ScanInterval,
                                                                 false,
											                     this.Width,this.Height) ;
									
									frmTemp = frmAdam50XXDIO ;
									panelMain.ScrollBarEnable( ref frmTemp ) ;
									frmAdam50XXDIO.Show() ;
									break ;

								case Adam5000Type.Adam5080 : //5080

									iChannelCount = 4 ; //5080 has 4 counter inputs.

									treeView1.BeginUpdate() ;

									for( i = 0 ; i < iChannelCount ; i++ )
									{
										nodeTemp = new TreeNode( "Ch-"+ i.ToString() ) ;
										nodeTemp.ImageIndex = 14 ;
										nodeTemp.SelectedImageIndex = 15 ;
										nodeTemp.Tag = i ;
										e.Nodes.Add( nodeTemp ) ;
									}

									treeView1.EndUpdate() ;

									// After the four Ch nodes, the 5080 panel is built with the
									// same serial arguments as the analog panels.
									frmAdam5080 = 
										new FormAdam5080( ref statusBarMain,
										                  ref adamCom, 
										                  iBoard, 
										                  iSlot, 
										                  iAdam5000ModuleType,
										                  comSet[ iPortNum ].ScanInterval,
                                                          false,
										                  this.Width,this.Height) ;

									frmTemp = frmAdam5080 ;
									panelMain.ScrollBarEnable( ref frmTemp ) ;
									frmAdam5080.Show() ;

									break ;

								case Adam5000Type.Adam5081 : //5081
										
									// A 5081 here ends with twelve children: eight Ch nodes tagged
									// 0 to 7, then four DO nodes tagged 100 to 103.
									iChannelCount = 8 ; //5081 has 8 counter inputs.

									treeView1.BeginUpdate() ;

									for( i = 0 ; i < iChannelCount ; i++ )
									{
										nodeTemp = new TreeNode( "Ch-"+ i.ToString() ) ;
										nodeTemp.ImageIndex = 14 ;
										nodeTemp.SelectedImageIndex = 15 ;
										nodeTemp.Tag = i ;
										e.Nodes.Add( nodeTemp ) ;
									}

									// iChannelCount is reused for the second loop. Because this
									// loop runs second, the DO nodes follow the Ch nodes in the
									// child list.
									iChannelCount = 4 ; //5081 has 4 DO.

									for( i = 0 ; i < iChannelCount ; i++ )
									{
										nodeTemp = new TreeNode( "DO-"+ i.ToString() ) ;
										nodeTemp.ImageIndex = 14 ;
										nodeTemp.SelectedImageIndex = 15 ;
										nodeTemp.Tag = i + 100 ;
										e.Nodes.Add( nodeTemp ) ;
									} 

									treeView1.EndUpdate() ;

									frmAdam5081 = 
										new FormAdam5081( ref statusBarMain, 
										                  ref adamCom, 
										                  iBoard, 
										                  iSlot, 
										                  iAdam5000ModuleType, 
										                  comSet[ iPortNum ].ScanInterval,
                                                          false,
										                  this.Width,this.Height) ;

									frmTemp = frmAdam5081 ;
									panelMain.ScrollBarEnable( ref frmTemp ) ;
									frmAdam5081.Show() ;
									break ;

								// 5018P and 5017P open FormAdam5000AI, while 5017H and 5017UH
								// above open FormAdam5017H_17UH_18P. In the 5550 route all four of
								// these types share a single class.
								case Adam5000Type.Adam5018P : //15018
								case Adam5000Type.Adam5017P : //35017

									iChannelCount = AnalogInput.GetChannelTotal( iAdam5000ModuleType ) ;

									treeView1.BeginUpdate() ;

									for( i = 0 ; i < iChannelCount ; i++ )
									{
										nodeTemp = new TreeNode( "Ch-"+ i.ToString() ) ;
										nodeTemp.ImageIndex = 14 ;
										nodeTemp.SelectedImageIndex = 15 ;
										nodeTemp.Tag = i ;
										e.Nodes.Add( nodeTemp ) ;
									}
								
									treeView1.EndUpdate() ;

									frmAdam5000AI = 
											new FormAdam5000AI( ref statusBarMain, 
											                    ref adamCom, 
											                    iBoard, 
											                    iSlot, 
											                    iAdam5000ModuleType, 
											                    comSet[ iPortNum ].ScanInterval,
                                                                false,
											                    this.Width,this.Height) ;

									frmTemp = frmAdam5000AI ;
									panelMain.ScrollBarEnable( ref frmTemp ) ;
									frmAdam5000AI.Show() ;
									break ;
							} // end switch
							
						}//end if(adamCom.OpenComPort())
						else
						{
							MessageBox.Show( "Failed to open COM port!", "Error", 
								MessageBoxButtons.OK, MessageBoxIcon.Information ) ;    
						}
					}
					
					else if( 36 == e.Parent.ImageIndex )
					{							
						// As in the 10/20 branch, the grandparent tag is the COM port number, which
						// opens the port and indexes comSet, and the parent tag is the module
						// address the panels get.
						iPortNum = Convert.ToInt32( e.Parent.Parent.Tag ) ;	
						
						// iBoard and iSlot come from the parent and the selected node tags, read
						// the same way as in the 10/20 branch.
						iBoard = Convert.ToInt32( e.Parent.Tag ) ;	

						iSlot = Convert.ToInt32( e.Tag ) ;		
						
						// Checksum is always on for this device kind, as in the other 36 paths.
						adamCom = new AdamCom( iPortNum ) ; 	

						if( adamCom.OpenComPort() ) //Open Com port.
						{	
							adamCom.Checksum = true ;
							// Port state and timeout are applied with the same comSet values and
							// argument layout as in the image 10/20 branch.
							adamCom.SetComPortState( comSet[ adamCom.GetPortNum() ].Baudrate,  comSet[ adamCom.GetPortNum() ].Databits, 
								comSet[ adamCom.GetPortNum() ].Parity, comSet[ adamCom.GetPortNum() ].Stopbits ) ;
			
							adamCom.SetComPortTimeout( comSet[ iPortNum ].Timeout, comSet[ iPortNum ].Timeout, 
								0, comSet[ iPortNum ].Timeout, 0 ) ;
			
							// Children are cleared and none are added back in this route. Every
							// case goes straight from here to its panel, so the node is left with
							// no children.
							e.Nodes.Clear() ;
			
							Adam5000Type iAdam5000ModuleType = GetAdam5000Type( e.Text ) ; //get selected module type.

							switch( iAdam5000ModuleType )
							{
								case Adam5000Type.Adam5013 : //5013
								case Adam5000Type.Adam5017 : //5017
								case Adam5000Type.Adam5018 : //5018						
								
									// The panels in this route receive true for the flag that the
									// image 10/20 route passes as false. All other arguments are
									// the same.
									frmAdam5013_17_18 = 
										new FormAdam5013_17_18( ref statusBarMain,  
										                        ref adamCom, 
										                        iBoard, 
										                        iSlot, 
										                        iAdam5000ModuleType, 
										                        comSet[ iPortNum ].ScanInterval,
                                                                true,
										                        this.Width,this.Height) ;

									frmTemp = frmAdam5013_17_18 ;
									panelMain.ScrollBarEnable( ref frmTemp ) ;
									frmAdam5013_17_18.Show() ;
									break ;
								case Adam5000Type.Adam5017H : //15017
								case Adam5000Type.Adam5017UH : //25017
										
									frmAdam5017H_17UH_18P = 
										new FormAdam5017H_17UH_18P(ref statusBarMain,  
										                           ref adamCom, 
										                           iBoard, 
										                           iSlot, 
										                           iAdam5000ModuleType, 
										                           comSet[ iPortNum ].ScanInterval,
                                                                   true,
										                           this.Width,this.Height) ;
									
									frmTemp = frmAdam5017H_17UH_18P ;
									panelMain.ScrollBarEnable( ref frmTemp ) ;
									frmAdam5017H_17UH_18P.Show() ;
									break ;

								case Adam5000Type.Adam5024 : //5024
										
									frmAdam5024 = 
										new FormAdam5024( ref statusBarMain, 
										                  ref adamCom, 
										                  iBoard, 
										                  iSlot, 
										                  iAdam5000ModuleType, 
										                  comSet[ iPortNum ].ScanInterval,
                                                          true,
										                  this.Width,this.Height) ;
									
									frmTemp = frmAdam5024 ;
									panelMain.ScrollBarEnable( ref frmTemp ) ;
									frmAdam5024.Show() ;
									break ;

								case Adam5000Type.Adam5050 : //5050
								case Adam5000Type.Adam5051 : //5051
								case Adam5000Type.Adam5052 : //5052
								case Adam5000Type.Adam5055 : //5055
								case Adam5000Type.Adam5056 : //5056
								case Adam5000Type.Adam5060 : //5060
								case Adam5000Type.Adam5068 : //5068
								case Adam5000Type.Adam5069 : //5069

									frmAdam50XXDIO = 
										new FormAdam50XXDIO( ref statusBarMain, 
										                     ref adamCom, 
										                     iBoard, 
										                     iSlot, 
										                     iAdam5000ModuleType, 
										                     comSet[ iPortNum ].ScanInterval,
                                                             true,
										                     this.Width,this.Height) ;
									
									frmTemp = frmAdam50XXDIO ;
									panelMain.ScrollBarEnable( ref frmTemp ) ;
									frmAdam50XXDIO.Show() ;
									break ;

								// The 5080 and 5081 panels open here without any Ch or DO nodes
								// being added, unlike the same types in the image 10/20 route.
								case Adam5000Type.Adam5080 : //5080
										
									frmAdam5080 = 
										new FormAdam5080( ref statusBarMain, 
										                  ref adamCom, 
										                  iBoard, 
										                  iSlot, 
										                  iAdam5000ModuleType, 
										                  comSet[ iPortNum ].ScanInterval,
                                                          true,
										                  this.Width,this.Height) ;
									
									frmTemp = frmAdam5080 ;
									panelMain.ScrollBarEnable( ref frmTemp ) ;
									frmAdam5080.Show() ;
									break ;

								case Adam5000Type.Adam5081 : //5081			
									
									frmAdam5081 = 
										new FormAdam5081( ref statusBarMain, 
										                  ref adamCom, 
										                  iBoard, 
										                  iSlot, 
										                  iAdam5000ModuleType, 
										                  comSet[ iPortNum ].ScanInterval,
                                                          true,
										                  this.Width,this.Height) ;
									
									frmTemp = frmAdam5081 ;
									panelMain.ScrollBarEnable( ref frmTemp ) ;
									frmAdam5081.Show() ;
									break ;

								case Adam5000Type.Adam5018P : //15018
								case Adam5000Type.Adam5017P : //35017
										
									frmAdam5000AI = 
										new FormAdam5000AI( ref statusBarMain, 
										                    ref adamCom, 
										                    iBoard, 
										                    iSlot, 
										                    iAdam5000ModuleType, 
										                    comSet[ iPortNum ].ScanInterval,
                                                            true,
										                    this.Width,this.Height) ;
									
									frmTemp = frmAdam5000AI ;
									panelMain.ScrollBarEnable( ref frmTemp ) ;
									frmAdam5000AI.Show() ;
									break ;

							} // end switch
							
						}//end if(adamCom.OpenComPort())
						else
						{
							MessageBox.Show( "Failed to open COM port!", "Error", 
								MessageBoxButtons.OK, MessageBoxIcon.Information ) ;    
						}		
					}				
				}
				
				else if( 4 == e.Parent.Parent.ImageIndex )	//check the upper level is a TCP/IP group ?
				{		
					// In the TCP group route the parent tag is an index into adamList. The same
					// index selects the cached password slot in m_sPwdBuf.
					iBoard = Convert.ToInt32( e.Parent.Tag ) ;	

					// The slot comes from the selected node's tag. No port or module address is
					// read in this route.
					iSlot = Convert.ToInt32(e.Tag);		
							
					// The adamList entry is cast to AdamInformation to reach its IP bytes.
					adamInfo = (AdamInformation)adamList[ iBoard ] ;
			
					ip = adamInfo.IP;

					// The first four IP bytes are formatted as a dotted address, so bytes a, b, c
					// and d become the string a.b.c.d used by both connections.
					szIP = String.Format("{0}.{1}.{2}.{3}",
					                     ip[0], 
					                     ip[1],
					                     ip[2],
					                     ip[3]) ;

					// adamModbus is replaced on every selection. Its TCP connection serves the
					// password check and is then handed to the panel.
					adamModbus = new AdamSocket();

					// Only this TCP connect result is tested. On failure a message box is shown
					// and no password dialog or panel follows.
					if( adamModbus.Connect( AdamType.Adam5000TCP, 
					                        szIP, 
					                        System.Net.Sockets.ProtocolType.Tcp/*6*/) )
					{
						bool bPwdIsValid = false ;
						// m_sPwdBuf caches one password per entry of adamList. A null entry means
						// none has been accepted yet, so the dialog is shown. A cancelled or wrong
						// entry leaves it null, and a stored one the module refuses is cleared, so
						// the next selection prompts again.
						if( null == m_sPwdBuf[ iBoard ] )
						{
							// The dialog receives the TCP connection by ref, null, and the main
							// form's size.
							FormPassword formPassword = new FormPassword( ref adamModbus, 
							                                              null,
							                                              this.Width,this.Height ) ; 

							// ShowDialog blocks until the dialog closes, so IsCorrectPassword and
							// szPassword are read only after the user has finished.
							formPassword.ShowDialog() ; 
		
							if( formPassword.IsCorrectPassword() ) //Is correct password
							{
								bPwdIsValid = true ;
								// Only an accepted password is stored, under the same index used
								// for adamList. Later selections of any module with this parent
								// tag check the stored value instead of prompting.
								m_sPwdBuf[ iBoard ] = formPassword.szPassword ;
							}

							// Disposed whether or not the password was accepted, and only after
							// szPassword has been read.
							formPassword.Dispose() ;
							formPassword = null ;
						}
						else if( adamModbus.Configuration().IsValidPassword( m_sPwdBuf[ iBoard ] ) ) //Is correct password
						{
							bPwdIsValid = true ;
						}
						else
							m_sPwdBuf[ iBoard ] = null ;	// password is incorrect, need to re-input
					
						// Without a valid password nothing is cleared or built: the old children
						// stay and only the status text changes.
						if( bPwdIsValid )
						{
							e.Nodes.Clear() ;

							// A second connection to the same address is opened over UDP. Panels
							// then receive both connections, the UDP one first and the TCP one
							// second.
							adamUDP = new AdamSocket();

							adamUDP.Connect( AdamType.Adam5000TCP, 
							                 szIP, 
							                 System.Net.Sockets.ProtocolType.Udp/*17*/) ;

							Adam5000Type iAdam5000ModuleType = GetAdam5000Type( e.Text ) ; //get selected module type.

							switch( iAdam5000ModuleType )
							{
								case Adam5000Type.Adam5013 : //5013
								case Adam5000Type.Adam5017 : //5017
								case Adam5000Type.Adam5018 : //5018						
								
									iChannelCount = AnalogInput.GetChannelTotal( iAdam5000ModuleType ) ;

									treeView1.BeginUpdate() ;

									for( i = 0 ; i < iChannelCount ; i++ )
									{
										nodeTemp = new TreeNode( "Ch-"+ i.ToString() ) ;
										nodeTemp.ImageIndex = 14 ;
										nodeTemp.SelectedImageIndex = 15 ;
										nodeTemp.Tag = i ;
										e.Nodes.Add( nodeTemp ) ;
									}	
								
									treeView1.EndUpdate() ;

									// TCP panels take no board and no scan interval. They get the
									// two connections by ref, the slot, the type, m_iTimeout and
									// the main form's size.
									frmAdam5013_17_18 = 
										new FormAdam5013_17_18( ref statusBarMain,   
										                        ref adamUDP, 
										                        ref adamModbus, 
										                        iSlot, 
										                        iAdam5000ModuleType,
										                        m_iTimeout,
										                        this.Width,this.Height) ;

									frmTemp = frmAdam5013_17_18 ;
									panelMain.ScrollBarEnable( ref frmTemp ) ;
									frmAdam5013_17_18.Show() ;

									break ;

								case Adam5000Type.Adam5017H : //15017
								case Adam5000Type.Adam5017UH : //25017

									// In this route 5017H and 5017UH always get eight Ch nodes, a
									// fixed count. The serial and user-defined routes ask
									// AnalogInput instead.
									iChannelCount = 8 ;

									treeView1.BeginUpdate() ;

									for( i = 0 ; i < iChannelCount ; i++ )
									{
										nodeTemp = new TreeNode( "Ch-"+ i.ToString() ) ;
										nodeTemp.ImageIndex = 14 ;
										nodeTemp.SelectedImageIndex = 15 ;
										nodeTemp.Tag = i ;
										e.Nodes.Add( nodeTemp ) ;
									}
								
									treeView1.EndUpdate() ;

									frmAdam5017H_17UH_18P = 
										new FormAdam5017H_17UH_18P(ref statusBarMain,  
										                           ref adamUDP,
										                           ref adamModbus,
										                           iSlot, 
										                           iAdam5000ModuleType, 
										                           m_iTimeout,
										                           this.Width,this.Height) ;
									
									frmTemp = frmAdam5017H_17UH_18P ;
									panelMain.ScrollBarEnable( ref frmTemp ) ;
									frmAdam5017H_17UH_18P.Show() ;
						
									break ;

								case Adam5000Type.Adam5024 : //5024

									frmAdam5024 = 
										new FormAdam5024( ref statusBarMain, ref adamUDP, ref adamModbus, 
										                  iSlot, iAdam5000ModuleType, m_iTimeout,
										                  this.Width,this.Height) ;
									
									frmTemp = frmAdam5024 ;
									panelMain.ScrollBarEnable( ref frmTemp ) ;
									frmAdam5024.Show() ;
						
									break ;

								case Adam5000Type.Adam5050 : //5050
								case Adam5000Type.Adam5051 : //5051
								case Adam5000Type.Adam5052 : //5052
								case Adam5000Type.Adam5055 : //5055
								case Adam5000Type.Adam5056 : //5056
								case Adam5000Type.Adam5060 : //5060
								case Adam5000Type.Adam5068 : //5068
								case Adam5000Type.Adam5069 : //5069

									frmAdam50XXDIO = 
										new FormAdam50XXDIO( ref statusBarMain, 
										                     ref adamUDP, 
										                     ref adamModbus,
										                     iSlot, 
										                     iAdam5000ModuleType, 
										                     m_iTimeout,
										                     this.Width,this.Height) ;
									
									frmTemp = frmAdam50XXDIO ;
									panelMain.ScrollBarEnable( ref frmTemp ) ;
									frmAdam50XXDIO.Show() ;

									break ;

								case Adam5000Type.Adam5080 : //5080

									iChannelCount = 4 ; //5080 has 4 counter inputs.

									treeView1.BeginUpdate() ;

									for( i = 0 ; i < iChannelCount ; i++ )
									{
										nodeTemp = new TreeNode( "Ch-"+ i.ToString() ) ;
										nodeTemp.ImageIndex = 14 ;
										nodeTemp.SelectedImageIndex = 15 ;
										nodeTemp.Tag = i ;
										e.Nodes.Add( nodeTemp ) ;
									}

									treeView1.EndUpdate() ;

									frmAdam5080 = 
										new FormAdam5080( ref statusBarMain,
										                  ref adamUDP, 
										                  ref adamModbus,
										                  iSlot, 
										                  iAdam5000ModuleType,
										                  m_iTimeout,
										                  this.Width,this.Height) ;

									frmTemp = frmAdam5080 ;
									panelMain.ScrollBarEnable( ref frmTemp ) ;
									frmAdam5080.Show() ;

									break ;

								case Adam5000Type.Adam5081 : //5081

									bool bIsModbusAddr ;
									// The 5081 counter count depends on the Modbus address mode
									// read over the UDP connection: true gives four Ch nodes and
									// false gives eight. With the four DO nodes after them, the
									// node ends with 8 or 12 children.
									if( adamUDP.Configuration().GetModbusAddressMode( out bIsModbusAddr ) ) //bIsModbusAddr==true is start by 1, else start by 0.
									{
										if( bIsModbusAddr )
											iChannelCount = 4 ; //5081 has 4 counter.
										else
											iChannelCount = 8 ; //5081 has 8 counter.

										treeView1.BeginUpdate() ;
	
										for( i = 0 ; i < iChannelCount ; i++ )
										{
											nodeTemp = new TreeNode( "Ch-"+ i.ToString() ) ;
											nodeTemp.ImageIndex = 14 ;
											nodeTemp.SelectedImageIndex = 15 ;
											nodeTemp.Tag = i ;
											e.Nodes.Add( nodeTemp ) ;
										}

										iChannelCount = 4 ; //5081 has 4 DO.

										for( i = 0 ; i < iChannelCount ; i++ )
										{
											nodeTemp = new TreeNode( "DO-"+ i.ToString() ) ;
											nodeTemp.ImageIndex = 14 ;
											nodeTemp.SelectedImageIndex = 15 ;
											nodeTemp.Tag = i + 100 ;
											e.Nodes.Add( nodeTemp ) ;
										} 

										treeView1.EndUpdate() ;

										frmAdam5081 = 
											new FormAdam5081( ref statusBarMain, 
											                  ref adamUDP, 
											                  ref adamModbus,
											                  iSlot, 
											                  iAdam5000ModuleType,
											                  m_iTimeout,
											                  this.Width,this.Height) ;

										frmTemp = frmAdam5081 ;
										panelMain.ScrollBarEnable( ref frmTemp ) ;
										frmAdam5081.Show() ;
						
										// Both arms of the if end in their own break. A C# switch
										// section may not run on into the next case, so neither
										// arm may reach the end of the section.
										break ;
									} // end if( adamUDP.Configuration().GetModbusAddressMode( out bIsModbusAddr ) )
									else
									{
										// If the mode cannot be read, the children already cleared
										// stay empty, no panel opens, and only the status bar
										// reports it.
										statusBarMain.Text = "GetModbusAddressMode() failed!" ;
										break ;
									}
									
								case Adam5000Type.Adam5018P : //15018
								case Adam5000Type.Adam5017P : //35017

									// 5018P and 5017P take their channel count from AnalogInput
									// here, as they do in the serial route.
									iChannelCount = AnalogInput.GetChannelTotal( iAdam5000ModuleType ) ;

									treeView1.BeginUpdate() ;

									for( i = 0 ; i < iChannelCount ; i++ )
									{
										nodeTemp = new TreeNode( "Ch-"+ i.ToString() ) ;
										nodeTemp.ImageIndex = 14 ;
										nodeTemp.SelectedImageIndex = 15 ;
										nodeTemp.Tag = i ;
										e.Nodes.Add( nodeTemp ) ;
									}

									treeView1.EndUpdate() ;

									frmAdam5000AI = 
										new FormAdam5000AI( ref statusBarMain, ref adamUDP, ref adamModbus, 
										                    iSlot, iAdam5000ModuleType, m_iTimeout,
										                    this.Width,this.Height) ;
						
									frmTemp = frmAdam5000AI ;
									panelMain.ScrollBarEnable( ref frmTemp ) ;
									frmAdam5000AI.Show() ;
						
									break ;
							} // end switch
						} // end if( bPwdIsValid )
						else
							statusBarMain.Text = "Password if invalid!" ;
					}// end if( adamModbus.Connect() )
					else
					{
						MessageBox.Show( "Failed to connect module!", "Error", 
							MessageBoxButtons.OK, MessageBoxIcon.Information ) ;    
					}

				}// end if( 4 == e.Parent.Parent.ImageIndex )
				
				else if( 25 == e.Parent.Parent.ImageIndex )	//check the upper level is a user defined group ?
				{		
					// The grandparent node's text names a table in dsUserDfd. DataTableCollection
					// returns null for an unknown name, and then the method returns with nothing
					// done.
					if( null == dsUserDfd.Tables[e.Parent.Parent.Text] )
						return ;
				
					// The parent image chooses between this branch, which serves both serial and
					// TCP modules, and the image 36 branch, which is serial only. The row's
					// AdamType column then separates serial from TCP.
					if( 10 == e.Parent.ImageIndex ||
						20 == e.Parent.ImageIndex )				//Is a COM typeAdam ?
					{ 
						// The row is picked by the parent node's position within its group. So the
						// order of module nodes under a group must match the order of rows in its
						// table.
						string szAdamType = dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index]["AdamType"].
											ToString() ;
						// C# string == compares contents, so the column text must match exactly.
						// An AdamType other than the two handled values leaves the selection with
						// no effect.
						if( "Adam5000" == szAdamType )
						{
							// ComPort and Address are read as text and then converted. A DBNull
							// cell turns into an empty string, which Convert.ToInt32 rejects with
							// a FormatException.
							iPortNum = Convert.ToInt32(dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index]["ComPort"].ToString());	
						
							iBoard = Convert.ToInt32(dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index]["Address"].ToString()); 	

							// Defaults are 500 for timeout and interval, with 9600 baud, eight
							// data bits, no parity and one stop bit. They are passed by ref with
							// the row to GetCOMsetting, and whatever values remain after that call
							// are used.
							int iTimeout = 500 ;
							int iInterval = 500 ;
							Baudrate baudrate = Baudrate.Baud9600 ;
							Databits databits = Databits.Eight ;
							Parity parity = Parity.None ;
							Stopbits stopbits = Stopbits.One;

							GetCOMsetting( ref iTimeout, ref iInterval, ref baudrate, ref databits,
											ref parity, ref stopbits, 
											dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index] ) ;

							// The slot still comes from the selected node's tag, not from the
							// table row.
							iSlot = Convert.ToInt32(e.Tag);		

							// Unlike the serial-port route, the port settings here come from the
							// row and not from comSet, so comSet is never read in this branch.
							adamCom = new AdamCom( iPortNum ) ; 	

							if( adamCom.OpenComPort() ) //Open Com port.
							{	
								// Same checksum rule as the serial-port route: off for an image 10
								// parent, on for an image 20 parent.
								if( 10 == e.Parent.ImageIndex )		
								{				
									adamCom.Checksum = false ;		
								}
								else
									adamCom.Checksum = true ;		

								adamCom.SetComPortState( baudrate, 
								                         databits, 
								                         parity, 
								                         stopbits ) ;

								// The row-derived timeout fills the same three argument positions
								// that comSet's Timeout fills in the serial-port route.
								adamCom.SetComPortTimeout( iTimeout, 
								                           iTimeout, 
								                           0, 
								                           iTimeout, 
								                           0 ) ;
			
								// Cleared only after the port opens, so a failed open keeps the
								// old children here as well.
								e.Nodes.Clear() ;
			
								Adam5000Type iAdam5000ModuleType = GetAdam5000Type( e.Text ) ; //get selected module type.

								switch( iAdam5000ModuleType )
								{
									case Adam5000Type.Adam5013 : //5013
									case Adam5000Type.Adam5017 : //5017
									case Adam5000Type.Adam5018 : //5018						
								
										// The same Ch-node build as the serial-port route, driven
										// by AnalogInput's per-type count.
										iChannelCount = AnalogInput.GetChannelTotal( iAdam5000ModuleType ) ;

										treeView1.BeginUpdate() ;

										for( i = 0 ; i < iChannelCount ; i++ )
										{
											nodeTemp = new TreeNode( "Ch-"+ i.ToString() ) ;
											nodeTemp.ImageIndex = 14 ;
											nodeTemp.SelectedImageIndex = 15 ;
											nodeTemp.Tag = i ;
											e.Nodes.Add( nodeTemp ) ;
										}	
								
										treeView1.EndUpdate() ;

										// The panel receives the row-derived iInterval in place of
										// comSet's ScanInterval, and false for the flag, matching
										// the image 10/20 serial route.
										frmAdam5013_17_18 = 
											new FormAdam5013_17_18( ref statusBarMain,  
											                        ref adamCom, 
											                        iBoard, 
											                        iSlot, 
											                        iAdam5000ModuleType, 
											                        iInterval,
                                                                    false,
											                        this.Width,this.Height) ;

										frmTemp = frmAdam5013_17_18 ;
										panelMain.ScrollBarEnable( ref frmTemp ) ;
										frmAdam5013_17_18.Show() ;
						
										break ;

									case Adam5000Type.Adam5017H : //15017
									case Adam5000Type.Adam5017UH : //25017

										iChannelCount = AnalogInput.GetChannelTotal( iAdam5000ModuleType ) ;

										treeView1.BeginUpdate() ;

										for( i = 0 ; i < iChannelCount ; i++ )
										{
											nodeTemp = new TreeNode( "Ch-"+ i.ToString() ) ;
											nodeTemp.ImageIndex = 14 ;
											nodeTemp.SelectedImageIndex = 15 ;
											nodeTemp.Tag = i ;
											e.Nodes.Add( nodeTemp ) ;
										}
								
										treeView1.EndUpdate() ;

										frmAdam5017H_17UH_18P = 
											new FormAdam5017H_17UH_18P(ref statusBarMain,  
											                           ref adamCom, 
											                           iBoard, 
											                           iSlot, 
											                           iAdam5000ModuleType, 
											                           iInterval,
                                                                       false,
											                           this.Width,this.Height) ;
									
										frmTemp = frmAdam5017H_17UH_18P ;
										panelMain.ScrollBarEnable( ref frmTemp ) ;
										frmAdam5017H_17UH_18P.Show() ;
						
										break ;

									case Adam5000Type.Adam5024 : //5024

										frmAdam5024 = 
											new FormAdam5024( ref statusBarMain, 
											                  ref adamCom, 
											                  iBoard, 
											                  iSlot, 
											                  iAdam5000ModuleType, 
											                  iInterval,
                                                              false,
											                  this.Width,this.Height) ;
									
										frmTemp = frmAdam5024 ;
										panelMain.ScrollBarEnable( ref frmTemp ) ;
										frmAdam5024.Show() ;
						
										break ;

									case Adam5000Type.Adam5050 : //5050
									case Adam5000Type.Adam5051 : //5051
									case Adam5000Type.Adam5052 : //5052
									case Adam5000Type.Adam5055 : //5055
									case Adam5000Type.Adam5056 : //5056
									case Adam5000Type.Adam5060 : //5060
									case Adam5000Type.Adam5068 : //5068
									case Adam5000Type.Adam5069 : //5069

										frmAdam50XXDIO = 
											new FormAdam50XXDIO( ref statusBarMain, 
											                     ref adamCom, 
											                     iBoard, 
											                     iSlot, 
											                     iAdam5000ModuleType, 
											                     iInterval,
                                                                 false,
											                     this.Width,this.Height) ;
									
										frmTemp = frmAdam50XXDIO ;
										panelMain.ScrollBarEnable( ref frmTemp ) ;
										frmAdam50XXDIO.Show() ;

										break ;

									case Adam5000Type.Adam5080 : //5080

										iChannelCount = 4 ; //5080 has 4 counter inputs.

										treeView1.BeginUpdate() ;

										for( i = 0 ; i < iChannelCount ; i++ )
										{
											nodeTemp = new TreeNode( "Ch-"+ i.ToString() ) ;
											nodeTemp.ImageIndex = 14 ;
											nodeTemp.SelectedImageIndex = 15 ;
											nodeTemp.Tag = i ;
											e.Nodes.Add( nodeTemp ) ;
										}

										treeView1.EndUpdate() ;

										frmAdam5080 = 
											new FormAdam5080( ref statusBarMain,
											                  ref adamCom, 
											                  iBoard, 
											                  iSlot, 
											                  iAdam5000ModuleType,
											                  iInterval,
                                                              false,
											                  this.Width,this.Height) ;

										frmTemp = frmAdam5080 ;
										panelMain.ScrollBarEnable( ref frmTemp ) ;
										frmAdam5080.Show() ;

										break ;

									case Adam5000Type.Adam5081 : //5081
									
										// As in the serial-port route, a 5081 gets eight Ch nodes
										// tagged 0 to 7, then DO nodes tagged 100 to 103.
										iChannelCount = 8 ; //5081 has 8 counter inputs.

										treeView1.BeginUpdate() ;
	
										for( i = 0 ; i < iChannelCount ; i++ )
										{
											nodeTemp = new TreeNode( "Ch-"+ i.ToString() ) ;
											nodeTemp.ImageIndex = 14 ;
											nodeTemp.SelectedImageIndex = 15 ;
											nodeTemp.Tag = i ;
											e.Nodes.Add( nodeTemp ) ;
										}

										iChannelCount = 4 ; //5081 has 4 DO.

										for( i = 0 ; i < iChannelCount ; i++ )
										{
											nodeTemp = new TreeNode( "DO-"+ i.ToString() ) ;
											nodeTemp.ImageIndex = 14 ;
											nodeTemp.SelectedImageIndex = 15 ;
											nodeTemp.Tag = i + 100 ;
											e.Nodes.Add( nodeTemp ) ;
										} 

										treeView1.EndUpdate() ;

										frmAdam5081 = 
											new FormAdam5081( ref statusBarMain, 
											                  ref adamCom, 
											                  iBoard, 
											                  iSlot, 
											                  iAdam5000ModuleType, 
											                  iInterval,
                                                              false,
											                  this.Width,this.Height) ;

										frmTemp = frmAdam5081 ;
										panelMain.ScrollBarEnable( ref frmTemp ) ;
										frmAdam5081.Show() ;
						
										break ;

									case Adam5000Type.Adam5018P : //15018
									case Adam5000Type.Adam5017P : //35017

										iChannelCount = AnalogInput.GetChannelTotal( iAdam5000ModuleType ) ;

										treeView1.BeginUpdate() ;

										for( i = 0 ; i < iChannelCount ; i++ )
										{
											nodeTemp = new TreeNode( "Ch-"+ i.ToString() ) ;
											nodeTemp.ImageIndex = 14 ;
											nodeTemp.SelectedImageIndex = 15 ;
											nodeTemp.Tag = i ;
											e.Nodes.Add( nodeTemp ) ;
										}

										treeView1.EndUpdate() ;

										frmAdam5000AI = 
											new FormAdam5000AI( ref statusBarMain, 
											                    ref adamCom, 
											                    iBoard, 
											                    iSlot, 
											                    iAdam5000ModuleType, 
											                    iInterval,
                                                                false,
											                    this.Width,this.Height) ;
						
										frmTemp = frmAdam5000AI ;
										panelMain.ScrollBarEnable( ref frmTemp ) ;
										frmAdam5000AI.Show() ;						
										break ;

								} // end switch
							}//end if(adamCom.OpenComPort())
							else
							{
								MessageBox.Show( "Failed to open COM port!", "Error", 
									MessageBoxButtons.OK, MessageBoxIcon.Information ) ;    
							}	
						} // end if( "Adam5000" == szAdamType )
						else if( "Adam5000Tcp" == szAdamType )
						{
							if( null == dsUserDfd.Tables[e.Parent.Parent.Text] )
								return ;
						
							// The IP is taken as text straight from the row's IP column. No byte
							// formatting is done, unlike the TCP group route.
							szIP = dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index]["IP"].ToString() ;
							iSlot = Convert.ToInt32(e.Tag);		

							adamModbus = new AdamSocket();
							// A new adamModbus replaces the shared field, and only this TCP
							// connect result decides whether the password check runs.
							if( adamModbus.Connect( AdamType.Adam5000TCP, szIP,
							                        System.Net.Sockets.ProtocolType.Tcp/*6*/) )
							{
								// Password sources are tried in a fixed order: a non-empty
								// Password column, then a Buffer column holding anything other
								// than the BUFFnull marker, and only if neither applies, the
								// dialog. A stored value the module rejects leaves bPwdIsValid
								// false without prompting.
								bool bPwdIsValid = false ;
								if( "" != dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index]["Password"].ToString() )
								{
									string szPwdBuf = dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index]["Password"].ToString() ;
									if( adamModbus.Configuration().IsValidPassword( szPwdBuf ) ) //Is correct password
									{
										bPwdIsValid = true ;
									}
								} 
								else if( "BUFFnull" != dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index]["Buffer"].ToString() )
								{
									string szPwdBuf = dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index]["Buffer"].ToString() ;
									if( adamModbus.Configuration().IsValidPassword( szPwdBuf ) ) //Is correct password
									{
										bPwdIsValid = true ;
									}
								}
								else
								{
									FormPassword formPassword = new FormPassword( ref adamModbus, null,
							                                              this.Width,this.Height ) ; 

									formPassword.ShowDialog() ; 
		
									if( formPassword.IsCorrectPassword() ) //Is correct password
									{
										bPwdIsValid = true ;
										string szPwdBuf = formPassword.szPassword ;
										// An accepted password is written into the row's Buffer
										// column. The next selection of this module then takes the
										// Buffer path and skips the dialog.
										dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index]["Buffer"] = szPwdBuf ;
									}

									// Disposed after its result and password have been read,
									// whether or not the password was accepted.
									formPassword.Dispose() ;
									formPassword = null ;
								}
								
								if( bPwdIsValid )
								{
									// Cleared only once a password has been accepted, so a
									// rejected one leaves the old children in place.
									e.Nodes.Clear() ;

									adamUDP = new AdamSocket();

									// As in the TCP group route, the UDP connection goes to the
									// same address text, and both connections are handed to the
									// panels.
									adamUDP.Connect( AdamType.Adam5000TCP, szIP,
									                 System.Net.Sockets.ProtocolType.Udp/*17*/) ;

									Adam5000Type iAdam5000ModuleType = GetAdam5000Type( e.Text ) ; //get selected module type.

									switch( iAdam5000ModuleType )
									{
										case Adam5000Type.Adam5013 : //5013
										case Adam5000Type.Adam5017 : //5017
										case Adam5000Type.Adam5018 : //5018						
								
											iChannelCount = AnalogInput.GetChannelTotal( iAdam5000ModuleType ) ;

											treeView1.BeginUpdate() ;

											for( i = 0 ; i < iChannelCount ; i++ )
											{
												nodeTemp = new TreeNode( "Ch-"+ i.ToString() ) ;
												nodeTemp.ImageIndex = 14 ;
												nodeTemp.SelectedImageIndex = 15 ;
												nodeTemp.Tag = i ;
												e.Nodes.Add( nodeTemp ) ;
											}	
								
											treeView1.EndUpdate() ;

											frmAdam5013_17_18 = 
												new FormAdam5013_17_18( ref statusBarMain,   
												                        ref adamUDP, 
												                        ref adamModbus, 
												                        iSlot, 
												                        iAdam5000ModuleType,
												                        m_iTimeout,
												                        this.Width,this.Height) ;

											frmTemp = frmAdam5013_17_18 ;
											panelMain.ScrollBarEnable( ref frmTemp ) ;
											frmAdam5013_17_18.Show() ;

											break ;

										case Adam5000Type.Adam5017H : //15017
										case Adam5000Type.Adam5017UH : //25017

											// Here the 5017H and 5017UH count comes from
											// AnalogInput, not the fixed eight used in the TCP
											// group route.
											iChannelCount = AnalogInput.GetChannelTotal( iAdam5000ModuleType ) ;

											treeView1.BeginUpdate() ;

											for( i = 0 ; i < iChannelCount ; i++ )
											{
												nodeTemp = new TreeNode( "Ch-"+ i.ToString() ) ;
												nodeTemp.ImageIndex = 14 ;
												nodeTemp.SelectedImageIndex = 15 ;
												nodeTemp.Tag = i ;
												e.Nodes.Add( nodeTemp ) ;
											}
								
											treeView1.EndUpdate() ;

											frmAdam5017H_17UH_18P = 
												new FormAdam5017H_17UH_18P(ref statusBarMain,  
												                           ref adamUDP,
												                           ref adamModbus,
												                           iSlot, 
												                           iAdam5000ModuleType, 
												                           m_iTimeout,
												                           this.Width,this.Height) ;
									
											frmTemp = frmAdam5017H_17UH_18P ;
											panelMain.ScrollBarEnable( ref frmTemp ) ;
											frmAdam5017H_17UH_18P.Show() ;
						
											break ;

										case Adam5000Type.Adam5024 : //5024

											frmAdam5024 = 
												new FormAdam5024( ref statusBarMain, ref adamUDP, ref adamModbus, 
												                  iSlot, iAdam5000ModuleType, m_iTimeout,
												                  this.Width,this.Height) ;
									
											frmTemp = frmAdam5024 ;
											panelMain.ScrollBarEnable( ref frmTemp ) ;
											frmAdam5024.Show() ;
						
											break ;

										case Adam5000Type.Adam5050 : //5050
										case Adam5000Type.Adam5051 : //5051
										case Adam5000Type.Adam5052 : //5052
										case Adam5000Type.Adam5055 : //5055
										case Adam5000Type.Adam5056 : //5056
										case Adam5000Type.Adam5060 : //5060
										case Adam5000Type.Adam5068 : //5068
										case Adam5000Type.Adam5069 : //5069

											frmAdam50XXDIO = 
												new FormAdam50XXDIO( ref statusBarMain, 
												                     ref adamUDP, 
												                     ref adamModbus,
												                     iSlot, 
												                     iAdam5000ModuleType, 
												                     m_iTimeout,
												                     this.Width,this.Height) ;
									
											frmTemp = frmAdam50XXDIO ;
											panelMain.ScrollBarEnable( ref frmTemp ) ;
											frmAdam50XXDIO.Show() ;

											break ;

										case Adam5000Type.Adam5080 : //5080

											iChannelCount = 4 ; //5080 has 4 counter inputs.

											treeView1.BeginUpdate() ;

											for( i = 0 ; i < iChannelCount ; i++ )
											{
												nodeTemp = new TreeNode( "Ch-"+ i.ToString() ) ;
												nodeTemp.ImageIndex = 14 ;
												nodeTemp.SelectedImageIndex = 15 ;
												nodeTemp.Tag = i ;
												e.Nodes.Add( nodeTemp ) ;
											}

											treeView1.EndUpdate() ;

											frmAdam5080 = 
												new FormAdam5080( ref statusBarMain,
												                  ref adamUDP, 
												                  ref adamModbus,
												                  iSlot, 
												                  iAdam5000ModuleType,
												                  m_iTimeout,
												                  this.Width,this.Height) ;

											frmTemp = frmAdam5080 ;
											panelMain.ScrollBarEnable( ref frmTemp ) ;
											frmAdam5080.Show() ;

											break ;

										case Adam5000Type.Adam5081 : //5081

											bool bIsModbusAddr ;
											// The same address-mode rule as the TCP group route
											// applies: four or eight Ch nodes, then DO-0 to DO-3
											// tagged 100 to 103.
											if( adamUDP.Configuration().GetModbusAddressMode( out bIsModbusAddr ) ) //bIsModbusAddr==true is start by 1, else start by 0.
											{
												if( bIsModbusAddr )
													iChannelCount = 4 ; //5081 has 4 counter.
												else
													iChannelCount = 8 ; //5081 has 8 counter.

												treeView1.BeginUpdate() ;
	
												for( i = 0 ; i < iChannelCount ; i++ )
												{
													nodeTemp = new TreeNode( "Ch-"+ i.ToString() ) ;
													nodeTemp.ImageIndex = 14 ;
													nodeTemp.SelectedImageIndex = 15 ;
													nodeTemp.Tag = i ;
													e.Nodes.Add( nodeTemp ) ;
												}

												iChannelCount = 4 ; //5081 has 4 DO.

												for( i = 0 ; i < iChannelCount ; i++ )
												{
													nodeTemp = new TreeNode( "DO-"+ i.ToString() ) ;
													nodeTemp.ImageIndex = 14 ;
													nodeTemp.SelectedImageIndex = 15 ;
													nodeTemp.Tag = i + 100 ;
													e.Nodes.Add( nodeTemp ) ;
												} 

												treeView1.EndUpdate() ;

												frmAdam5081 = 
													new FormAdam5081( ref statusBarMain, 
													                  ref adamUDP, 
													                  ref adamModbus,
													                  iSlot, 
													                  iAdam5000ModuleType,
													                  m_iTimeout,
													                  this.Width,this.Height) ;

												frmTemp = frmAdam5081 ;
												panelMain.ScrollBarEnable( ref frmTemp ) ;
												frmAdam5081.Show() ;
						
												break ;
											} // end if( adamUDP.Configuration().GetModbusAddressMode( out bIsModbusAddr ) )
											else
											{
												// On a failed mode read the node keeps no children
												// and gets no panel. Only the status bar reports it.
												statusBarMain.Text = "GetModbusAddressMode() failed!" ;
												break ;
											}
									
										case Adam5000Type.Adam5018P : //15018
										case Adam5000Type.Adam5017P : //35017

											iChannelCount = AnalogInput.GetChannelTotal( iAdam5000ModuleType ) ;

											treeView1.BeginUpdate() ;

											for( i = 0 ; i < iChannelCount ; i++ )
											{
												nodeTemp = new TreeNode( "Ch-"+ i.ToString() ) ;
												nodeTemp.ImageIndex = 14 ;
												nodeTemp.SelectedImageIndex = 15 ;
												nodeTemp.Tag = i ;
												e.Nodes.Add( nodeTemp ) ;
											}

											treeView1.EndUpdate() ;

											frmAdam5000AI = 
												new FormAdam5000AI( ref statusBarMain, ref adamUDP, ref adamModbus, 
												                    iSlot, iAdam5000ModuleType, m_iTimeout,
												                    this.Width,this.Height) ;
						
											frmTemp = frmAdam5000AI ;
											panelMain.ScrollBarEnable( ref frmTemp ) ;
											frmAdam5000AI.Show() ;						
											break ;
									} // end switch
								} // end if( bPwdIsValid )
								else
									statusBarMain.Text = "Password if invalid!" ;
							} // end if( adamModbus.Connect() )
							else
							{
								// A failed TCP connect here is reported only on the status bar,
								// not in a message box. The parent module node is also switched to
								// images 30 and 31.
								statusBarMain.Text = "Failed to connect module!" ;
								if( 12 == e.ImageIndex ) //There is a device under the group.
								{
									e.Parent.ImageIndex = 30 ;
									e.Parent.SelectedImageIndex = 31 ;
								}
							}
						} // end else if( "Adam5000Tcp" == szAdamType )
					}
					
					else if( 36 == e.Parent.ImageIndex )
					{							
						// This route reads port, address and settings from the row just as the
						// 10/20 user-defined serial case does, but it never reads the AdamType
						// column.
						iPortNum = Convert.ToInt32(dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index]["ComPort"].ToString());	
						
						iBoard = Convert.ToInt32(dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index]["Address"].ToString()); 	

						int iTimeout = 500 ;
						int iInterval = 500 ;
						Baudrate baudrate = Baudrate.Baud9600 ;
						Databits databits = Databits.Eight ;
						Parity parity = Parity.None ;
						Stopbits stopbits = Stopbits.One;

						// The same defaults and GetCOMsetting call as the 10/20 user-defined
						// branch give the values used to configure the port.
						GetCOMsetting( ref iTimeout, ref iInterval, ref baudrate, ref databits,
							ref parity, ref stopbits, 
							dsUserDfd.Tables[e.Parent.Parent.Text].Rows[e.Parent.Index] ) ;

						iSlot = Convert.ToInt32(e.Tag);		

						adamCom = new AdamCom( iPortNum ) ; 	

						if( adamCom.OpenComPort() ) //Open Com port.
						{	
							if( 10 == e.Parent.ImageIndex )		
							{				
								adamCom.Checksum = false ;		
							}
							else
								adamCom.Checksum = true ;		

							adamCom.SetComPortState( baudrate, 
							                         databits, 
							                         parity, 
							                         stopbits ) ;

							adamCom.SetComPortTimeout( iTimeout, 
							                           iTimeout, 
							                           0, 
							                           iTimeout, 
							                           0 ) ;
			
							// Cleared with nothing added back: as in the serial-port image 36
							// route, every case goes straight to its panel.
							e.Nodes.Clear() ;
			
							Adam5000Type iAdam5000ModuleType = GetAdam5000Type( e.Text ) ; //get selected module type.

							switch( iAdam5000ModuleType )
							{
								case Adam5000Type.Adam5013 : //5013
								case Adam5000Type.Adam5017 : //5017
								case Adam5000Type.Adam5018 : //5018						
								
									// Each panel here gets the row-derived iInterval and true for
									// its flag, matching the serial-port image 36 route except for
									// where the interval comes from.
									frmAdam5013_17_18 = 
										new FormAdam5013_17_18( ref statusBarMain,  
										                        ref adamCom, 
										                        iBoard, 
										                        iSlot, 
										                        iAdam5000ModuleType, 
										                        iInterval,
                                                                true,
										                        this.Width,this.Height) ;

									frmTemp = frmAdam5013_17_18 ;
									panelMain.ScrollBarEnable( ref frmTemp ) ;
									frmAdam5013_17_18.Show() ;
						
									break ;

								case Adam5000Type.Adam5017H : //15017
								case Adam5000Type.Adam5017UH : //25017

									frmAdam5017H_17UH_18P = 
										new FormAdam5017H_17UH_18P(ref statusBarMain,  
										                           ref adamCom, 
										                           iBoard, 
										                           iSlot, 
										                           iAdam5000ModuleType, 
										                           iInterval,
                                                                   true,
										                           this.Width,this.Height) ;
									
									frmTemp = frmAdam5017H_17UH_18P ;
									panelMain.ScrollBarEnable( ref frmTemp ) ;
									frmAdam5017H_17UH_18P.Show() ;
						
									break ;

								case Adam5000Type.Adam5024 : //5024

									frmAdam5024 = 
										new FormAdam5024( ref statusBarMain, 
										                  ref adamCom, 
										                  iBoard, 
										                  iSlot, 
										                  iAdam5000ModuleType, 
										                  iInterval,
                                                          true,
										                  this.Width,this.Height) ;
									
									frmTemp = frmAdam5024 ;
									panelMain.ScrollBarEnable( ref frmTemp ) ;
									frmAdam5024.Show() ;
						
									break ;

								case Adam5000Type.Adam5050 : //5050
								case Adam5000Type.Adam5051 : //5051
								case Adam5000Type.Adam5052 : //5052
								case Adam5000Type.Adam5055 : //5055
								case Adam5000Type.Adam5056 : //5056
								case Adam5000Type.Adam5060 : //5060
								case Adam5000Type.Adam5068 : //5068
								case Adam5000Type.Adam5069 : //5069

									frmAdam50XXDIO = 
										new FormAdam50XXDIO( ref statusBarMain, 
										                     ref adamCom, 
										                     iBoard, 
										                     iSlot, 
										                     iAdam5000ModuleType, 
										                     iInterval,
                                                             true,
										                     this.Width,this.Height) ;
									
									frmTemp = frmAdam50XXDIO ;
									panelMain.ScrollBarEnable( ref frmTemp ) ;
									frmAdam50XXDIO.Show() ;

									break ;

								case Adam5000Type.Adam5080 : //5080

									frmAdam5080 = 
										new FormAdam5080( ref statusBarMain, 
										                  ref adamCom, 
										                  iBoard, 
										                  iSlot, 
										                  iAdam5000ModuleType, 
										                  iInterval,
                                                          true,
										                  this.Width,this.Height) ;
									
									frmTemp = frmAdam5080 ;
									panelMain.ScrollBarEnable( ref frmTemp ) ;
									frmAdam5080.Show() ;
						
									break ;

								case Adam5000Type.Adam5081 : //5081
								
									// The 5081 panel opens without the Ch and DO nodes that the
									// image 10/20 user-defined branch adds.
									frmAdam5081 = 
										new FormAdam5081( ref statusBarMain, 
										                  ref adamCom, 
										                  iBoard, 
										                  iSlot, 
										                  iAdam5000ModuleType, 
										                  iInterval,
                                                          true,
										                  this.Width,this.Height) ;
									
									frmTemp = frmAdam5081 ;
									panelMain.ScrollBarEnable( ref frmTemp ) ;
									frmAdam5081.Show() ;
						
									break ;

								case Adam5000Type.Adam5018P : //15018
								case Adam5000Type.Adam5017P : //35017

									frmAdam5000AI = 
										new FormAdam5000AI( ref statusBarMain, 
										                    ref adamCom, 
										                    iBoard, 
										                    iSlot, 
										                    iAdam5000ModuleType, 
										                    iInterval,
                                                            true,
										                    this.Width,this.Height) ;
									
									frmTemp = frmAdam5000AI ;
									panelMain.ScrollBarEnable( ref frmTemp ) ;
									frmAdam5000AI.Show() ;
						
									break ;
							} // end switch
							
						}//end if(adamCom.OpenComPort())
						else
						{
							MessageBox.Show( "Failed to open COM port!", "Error", 
								MessageBoxButtons.OK, MessageBoxIcon.Information ) ;    
						}		
					}				
				} // end if( 25 == e.Parent.Parent.ImageIndex )
			} // end if( 12 == e.ImageIndex )	//Is a device ?
		} // end treeViewAfterSelect_5k_50XX
	}
}
