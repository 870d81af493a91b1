/*
 * Handles the wizard's Next button, using wizardStep as the current step and moving forward only
 * when that step's checks pass. The step where wizardStep + 1 is 4 turns the checked tree paths, or
 * the chosen drive, into selectedEntries and topLevelFolders. The next step saves or clears
 * preferred settings in a registry key. From wizardStep + 1 of 6 on, a click either pauses a
 * running wipe to ask the user or validates input, writes the report header, sets up the wiper and
 * TotalBytes, and starts RunWipe on a worker thread. That last branch always returns without
 * changing the step; the others fall through to the increment and ApplyStep at the end.
 */
namespace BribeTia
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using DataWiper;

    public partial class MainWindow : System.Windows.Forms.Form
    {
        private void OnNextButtonClick(object sender, System.EventArgs e)
        {
			// Reset on every click, so any earlier confirmation never carries over to a new
			// attempt.
			backConfirmed = false;
			if(	allDisksCheckBox.Checked	)
			{
				// In whole-disk mode, moving from step 2 to 3 here skips the path check below and
				// runs the collecting step at once. For example, wizardStep 2 becomes 3, the
				// wizardStep + 1 == 4 branch runs, and the final increment leaves wizardStep at 4.
				if(	wizardStep == 2	)
					wizardStep++;
			}
			// At step 2 an empty source path blocks the move: a message is shown and, because the
			// increment lives in the else branch, wizardStep stays the same.
			if(	wizardStep + 1 == 3	&& pathTextBox.Text.Length== 0	)
			{
				mainTabs.SelectedTab.Text = StringTable.GetString(6401);
				string message=StringTable.GetString(6801);
				MessageBoxButtons buttons = MessageBoxButtons.OK;
				DialogResult result=MessageBox.Show(message,Caption, buttons, MessageBoxIcon.Exclamation);
	   		}
			else
			{
			if(	wizardStep + 1 == 4	)
			{
				// Starts from the list that CollectCheckedPaths returns for the tree's nodes; the
				// disk branches below add the chosen drive to it.
				System.Collections.Generic.List<string> selectedPaths=CollectCheckedPaths(	DirectoryTree.Nodes	);
				if(	allDisksCheckBox.Checked	)
				{
					if(	listPhysicalDisks	)
					{
				      		string drive  =	driveComboBox.SelectedItem.ToString();
				      		// An entry whose text contains this table string is refused with a
				      		// message, and the wizard stays on this step.
				      		if(	drive.IndexOf(StringTable.GetString(6866)) 	!= -1	)
						{
				       			string message 	= StringTable.GetString(6893);
				       			MessageBoxButtons buttons 	= MessageBoxButtons.OK;
				       			DialogResult result 	= MessageBox.Show(message, Caption, buttons, MessageBoxIcon.Hand);
				       			return;
						}
				       	selectedPaths.Add(drive);
					}
					else
					{
						selectedDriveText	=	driveComboBox.SelectedItem.ToString();
						// The drive letter is the combo text with this table string removed.
						// selectedDriveText keeps the full text for the system-drive check made
						// when the wipe starts.
						selectedDriveLetter	=	selectedDriveText.Replace(	StringTable.GetString(7049)	,""	);
						selectedPaths.Add(	selectedDriveLetter	);
						string rootDrive =	Path.GetPathRoot(System.Environment.SystemDirectory + Path.DirectorySeparatorChar);
						string systemrootwithoutslash=	rootDrive.Replace(	StringTable.GetString(7049)	,""	);
						// With method index 1, the drive holding the Windows system directory is
						// refused. Both sides have the same string removed, so they compare on
						// equal terms.
						if(	methodComboBox.SelectedIndex == 1	&& systemrootwithoutslash == selectedDriveLetter	)
						{
							string message = StringTable.GetString(6893);
							MessageBoxButtons buttons = MessageBoxButtons.OK;
							DialogResult result = MessageBox.Show(message, Caption, buttons, MessageBoxIcon.Hand);
							return;							
						}
					}
				}
				// With nothing checked and no drive added, a warning is shown and the step does
				// not change.
				if(selectedPaths.Count ==0 )
				{
					string message = StringTable.GetString(7054);
					MessageBoxButtons buttons = MessageBoxButtons.OK;
					DialogResult result = MessageBox.Show(message, Caption, buttons, MessageBoxIcon.Exclamation);
					return;
				}
				// Both lists are cleared before they are refilled, so going back and forward again
				// does not duplicate entries.
				topLevelFolders.Clear();
				selectedEntries.Clear();
				strSourceDirectory	=	pathTextBox.Text;
				ListSelectedPath	=	selectedPaths;
				for(int i =0; i < selectedPaths.Count ; i++)
				{
					selectedEntries.Add(	selectedPaths[i]	);
					try{
					   string item= selectedPaths[i].ToString();
					   // Strips the source directory and one separator character to get a relative
					   // path, then keeps its first component. For example, with source D:\Data,
					   // the path D:\Data\A\b.txt gives A\b.txt and then A. A path shorter than
					   // the source throws here; the empty catch skips it, but it stays in
					   // selectedEntries.
					   item	=	item.Substring(strSourceDirectory.Length + 1);
					   int x =item.IndexOf('\\');
					   if(x !=-1)
					   {
					      	item =	item.Substring(0,x);	
					   }
					   bool found=false;
					   int j =0;
					   while(j < topLevelFolders.Count)
					   {
					   	try
					   	{
						   // A match at position 0 means the item begins with an existing entry,
						   // compared ignoring case. Such an item is not added, so Docs2 is
						   // skipped once Docs is listed.
						   if(	item.IndexOf(topLevelFolders[j],0,	item.Length,	StringComparison.OrdinalIgnoreCase)==0	)
						   {
						   		found=true;
						   		break;
						   }
					   	}
					   	catch
					   	{}
					   	j++;
					   }
					   if(!found)
					   {
					      	topLevelFolders.Add(item);
					   }
					}
					catch{}
				}
			}
			else if(	wizardStep + 1 == 5	)
			{
				// The key is opened for writing. If it does not exist, nothing is saved or
				// deleted, and the step still advances.
				RegistryKey rkey	=	Registry.ClassesRoot.OpenSubKey(	registryKeyPath	,true	);
				if(	rkey != null	)
				{
					if(	saveSettingsCheckBox.Checked	)
					{
						try
						{
			       				int val=-1;
			       				// The checks run from 19 down, so the highest checked radio sets
			       				// val. If none is checked, -1 is stored.
			       				if(	PassRadio19.Checked	)	val=19;
			       				else if(	PassRadio18.Checked	)	val=18;
			       				else if(	PassRadio17.Checked	)	val=17;
			       				else if(	PassRadio16.Checked	)	val=16;
			       				else if(	PassRadio15.Checked	)	val=15;
			       				else if(	PassRadio14.Checked	)	val=14;
			       				else if(	PassRadio13.Checked	)	val=13;
			       				else if(	PassRadio12.Checked	)	val=12;
			       				else if(	PassRadio11.Checked	)	val=11;
			       				else if(	PassRadio10.Checked	)	val=10;
			       				else if(	PassRadio9.Checked	)	val=9;
			       				else if(	PassRadio8.Checked	)	val=8;
			       				else if(	PassRadio7.Checked	)	val=7;
			       				else if(	PassRadio6.Checked	)	val=6;
			       				else if(	PassRadio5.Checked	)	val=5;
			       				else if(	PassRadio4.Checked	)	val=4;
			       				else if(	PassRadio3.Checked	)	val=3;
			       				else if(	PassRadio2.Checked	)	val=2;
			       				else if(	PassRadio1.Checked	)	val=1;
			       				rkey.SetValue(	StringTable.GetString(7208)	,	StringTable.GetString(7227)	);
			       				// The pass count is stored as a DWORD. The same table name is
			       				// later read back as a command-line argument name when the wipe
			       				// starts.
			       				rkey.SetValue(	StringTable.GetString(7236)	,	val	,	RegistryValueKind.DWord);
						}
						catch(Exception){}
					}
					else
					{
						// Each delete has its own try, so a missing first value does not stop the
						// second from being removed.
						linkedOptionCheckBox.Checked 	= 	false;
						try {rkey.DeleteValue(	StringTable.GetString(7208)	);}
						catch{}
						try{rkey.DeleteValue(	StringTable.GetString(7236)	);}
						catch{}
					}
					rkey.Close();
				}
			}
			else if(	wizardStep + 1 >= 6	)
			{
				try
				{
					// StartButton gets this text only when a wipe thread is started below. A click
					// at that point pauses the worker at its next file or block during the
					// question, sets stopRequested from the Yes or No answer, and then lets it go on.
					if(	StartButton.Text == StringTable.GetString(7249)	)
					{
						if(	wipeThread!= null	)
							wipeResumed.Reset();
						string message = StringTable.GetString(7258);
						MessageBoxButtons buttons = MessageBoxButtons.YesNo;
						DialogResult result = MessageBox.Show(message,Caption, buttons, MessageBoxIcon.Question);
						if(result == DialogResult.Yes)
							stopRequested = true;
						else
							 stopRequested = false;
						if(	wipeThread!= null	)
							wipeResumed.Set();
					}
					else
					{
						currentSourceDirectory=strSourceDirectory;
					   	// One progress unit per selected entry, whether a file, folder or drive.
					   	WipeProgress.Maximum	=	selectedEntries.Count;
					   	FileWiper.WipeMethod wipeMethod;
					   	string methodArgument;
					   	if(	selectedEntries.Count	== 0	)
					   	{
					      		string message 	= StringTable.GetString(7321);
					      		MessageBoxButtons buttons	= MessageBoxButtons.OK;
					      		DialogResult result	= MessageBox.Show(message,Caption, buttons, MessageBoxIcon.Exclamation);
					      		return;
					   	}
					   	OutputBase=StringTable.GetString(7348);
					   	// When the file requirement is on, each enabled sub-option needs its text
					   	// box filled. Either one being empty stops the start with a message.
					   	if(	requireFilesCheckBox.Checked	)
					   	{
						   	if(	timestampCheckBox.Checked	)
						   	{
							   	if(	filterTextBox.Text.Length== 0	)
							   	{
								   	string message =	StringTable.GetString(7365)	;
								   	MessageBoxButtons buttons= MessageBoxButtons.OK;
								   	DialogResult 	result=MessageBox.Show(message,	Caption	,buttons,MessageBoxIcon.Exclamation);
								   	return;
							   	} 
						   	}
						   	if(	patternCheckBox.Checked	)
						   	{
							   	if(	patternTextBox.Text.Length==0	)
							   	{
								   	string message=	StringTable.GetString(7533) ;
								   	MessageBoxButtons buttons= MessageBoxButtons.OK;
								   	DialogResult 	result=MessageBox.Show(message	,Caption	,buttons,MessageBoxIcon.Exclamation);
								   	return;	
							   	}
						   	}
					   	}
					   	if(	allDisksCheckBox.Checked	)
					   	{
					   		// In disk mode isFailed blocks the start outright. In file mode it
					   		// only shows a notice after the user has confirmed.
					   		if(	isFailed	)
					   		{
					      			string message=StringTable.GetString(7608);
					       		MessageBoxButtons buttons=MessageBoxButtons.OK	;
					       		DialogResult result = MessageBox.Show(message	,Caption	,buttons,MessageBoxIcon.Information);
					       		return;
					   		}
					   	if(listPhysicalDisks)
					   	{
					   		string message 	= "";
					   		// The first entry is the drive, because the disk branches above add
					   		// exactly one item.
					   		string driveselected=selectedEntries[0].ToString();
					   		message	= StringTable.GetString(7798)	
					   		+driveselected
					   		+StringTable.GetString(433)
					   		;
					   		message	+=	StringTable.GetString(7917);	
					   		message	+=	StringTable.GetString(7926);
					   		if(MessageBox.Show(message ,	Caption, MessageBoxButtons.YesNo	,MessageBoxIcon.Question)==DialogResult.No)
					   		{
					   	       		return;
					   		}
					   		
					   	}
					   	else
					   	{
						   	string message=	"";
						   	string driveselected	=selectedEntries[0].ToString();
						   	if(	methodComboBox.SelectedIndex == 0	)
				      				message	= StringTable.GetString(8021)	
						       		+driveselected
						       		+StringTable.GetString(8138)
						       		;
						   	else
						   	{
						   		string rootDrive =	Path.GetPathRoot(System.Environment.SystemDirectory + Path.DirectorySeparatorChar);
						   		// The full combo text is compared with the system root ignoring
						   		// case. A match stops the wipe before any confirmation is shown.
						   		if(selectedDriveText.ToLower()==	rootDrive.ToLower()	)
						   		{
						   			string message1=	StringTable.GetString(8147);
						   			MessageBoxButtons buttons1=MessageBoxButtons.OK	;
						   	       		DialogResult result1 = MessageBox.Show(message1, Caption, buttons1,MessageBoxIcon.Hand);
						   	       		return;
						   		}
						   		
						   		message	= StringTable.GetString(7798)	
						   		+driveselected
						   		+StringTable.GetString(8138);
						   		message	+=	StringTable.GetString(7917);	
						   		message	+=	StringTable.GetString(7926);
						   	}
						   	// Answering No leaves everything unchanged. No report lines have been
						   	// written and no thread has started yet.
						   	if(MessageBox.Show(message	,Caption , MessageBoxButtons.YesNo	,MessageBoxIcon.Question)==DialogResult.No)
						   	{
							   	return;
						   	}
					   	}
					   	}
					   	else
					   	{
					   		// Secure mode skips the Yes or No confirmation for file wipes.
					   		if(!UseSecureMode)
					   		{
						   	string message	=	StringTable.GetString(8359);	
						   	if(MessageBox.Show(message	,Caption , MessageBoxButtons.YesNo	,MessageBoxIcon.Question)==DialogResult.No)
						   	{
							   	return;
						   	}
						   	if(	isFailed	)
						   	{
						      		message=	StringTable.GetString(8561);
						      	MessageBoxButtons buttons= MessageBoxButtons.OK;
						      	DialogResult result=MessageBox.Show(message	,Caption , buttons,MessageBoxIcon.Information);
						   	}
					   		}
					   	}
					   	string strDir;
					   	string strTodaysDateAndTime;
					   	try
					   	{
						   	// Copies a file from the install directory into a report folder under
						   	// a name stamped with the current time. reportOutputPath uses the same
						   	// stamp with a different ending, so the two names match. Any failure
						   	// here is ignored.
						   	strDir	=	installDirectory +StringTable.GetString(8785)	;
						   	strTodaysDateAndTime= System.DateTime.Now.ToString(StringTable.GetString(8834));
						   	reportCopyPath	= installDirectory +StringTable.GetString(8867);
						   	if(!Directory.Exists(	reportCopyPath	))
						   	{
						   		DirectoryInfo directoryInfo = Directory.CreateDirectory(	reportCopyPath	);
						   	}
						   	reportCopyPath	=reportCopyPath	+ StringTable.GetString(685)+ StringTable.GetString(8884)+strTodaysDateAndTime+StringTable.GetString(8915);
						   	System.IO.File.Copy(	strDir	,	reportCopyPath	,	true	);
						   	reportOutputPath=installDirectory + StringTable.GetString(8867)+StringTable.GetString(685)+StringTable.GetString(8884)+strTodaysDateAndTime+StringTable.GetString(8926);
					   	}
					   	catch{}
					   	// The default is used only as the out target. A command-line value under
					   	// either of two names is tried, and if it parses ignoring case, the combo
					   	// is switched to it.
					   	wipeMethod	=	FileWiper.WipeMethod.SinglePattern;
					   	methodArgument	=	ArgumentScanner.FindArgumentValue(	StringTable.GetString(7236)	,true	,	""	,	false	);
					   	if(	methodArgument == ""	)
					   	{
					   		methodArgument	=	ArgumentScanner.FindArgumentValue(	StringTable.GetString(8935)	,true	,	""	,	false	);
					   	}
					   	if(Enum.TryParse(methodArgument,true,	out wipeMethod	))
					   	{
						   	ModeCombo.SelectedIndex	=	ToIndex(wipeMethod);
						   	// Called directly so controls that depend on the mode refresh the same
						   	// way a user selection would.
						   	OnModeComboChanged(null, null);
					   	}
					   	// The method always comes from the combo, so an argument that fails to
					   	// parse keeps whatever the user picked.
					   	wiper.Method	=	FromIndex	(	ModeCombo.SelectedIndex	);
					   	wiper.FillPattern	=	patternTextBox.Text;
					   	try
					   	{
						   	string reportFile	=	installDirectory + StringTable.GetString(656);
						   	// If the report already has content, two blank lines separate this run
						   	// from the previous one.
						   	if(File.Exists(	reportFile	))
						   	{
						      		WriteReportLine(	""	);
						      		WriteReportLine(	""	);
						   	}
						   	strTodaysDateAndTime	=	System.DateTime.Now.ToString(StringTable.GetString(8938));
						   	// Kept in a field so later report output can refer to when this run
						   	// began.
						   	reportStartTime	=	strTodaysDateAndTime;
						   	string temp=	StringTable.GetString(8971)+strTodaysDateAndTime;
						   	WriteReportLine(StringTable.GetString(9012));
						   	WriteReportLine(temp);
						   	WriteReportLine(StringTable.GetString(9012));
						   	strTodaysDateAndTime=System.DateTime.Now.ToString(StringTable.GetString(9170));
						   	WriteReportValue((	StringTable.GetString(9203)	),	strTodaysDateAndTime	);
						   	if(	allDisksCheckBox.Checked	)
						   	{
							   	if(	listPhysicalDisks	)
							   		WriteReportValue(	StringTable.GetString(6671)	,	StringTable.GetString(6505)	);
						   	}		
						   	else
						   		WriteReportValue(	StringTable.GetString(6671)	,	StringTable.GetString(9236)	);
						   	string methodText=wiper.Method.ToString();
						   	// One label per combo index, 19 in all.
						   	string[] methodLabels	=	{StringTable.GetString(9265),StringTable.GetString(9274)
						      		,StringTable.GetString(9287),StringTable.GetString(9320)
						      	,StringTable.GetString(9347),StringTable.GetString(9374)
						      	,StringTable.GetString(9407),StringTable.GetString(9452)
						      	,StringTable.GetString(9497),StringTable.GetString(9524)
						      	,StringTable.GetString(9551),StringTable.GetString(9594)
						      	,StringTable.GetString(9627),StringTable.GetString(9658)
						      	,StringTable.GetString(9681),StringTable.GetString(9702)
						      	,StringTable.GetString(9735),StringTable.GetString(9762)
						      	,StringTable.GetString(9807)};
						   	int methodIndex	=	ModeCombo.SelectedIndex;
						      	string strMode=	string.Empty;
						   	// Indexes 0 to 7, 8 to 15 and 16 and up each map to one group text.
						   	// For example, index 10 gets the second group and the label at
						   	// position 10. An index of -1 still gets the first group but uses the
						   	// fallback texts below.
						   	if(methodIndex	<	8	)
						      		strMode	=		StringTable.GetString(9834)	;
						   	else if(	methodIndex >=8 && methodIndex <16	)
						      		strMode	=		StringTable.GetString(9859)	;
						   	else
						    		strMode	=		StringTable.GetString(9890)	;
						   	if(	methodIndex >=0 && methodIndex <methodLabels.Length	)
						   	{
						      		string methodLabel	=methodLabels[methodIndex];
						      		temp	=	StringTable.GetString(9917)+methodLabel;
						      		methodText	= methodLabel;
						   		
						   	}
						   	else
						   	{
						      		temp	=		StringTable.GetString(9946)	;
						      		methodText	=		StringTable.GetString(9989)	;
						   	}
						   	
						   	WriteReportLine(temp	);
						   	WriteReportValue(	StringTable.GetString(10004)	,	methodText	);
						      		WriteReportValue(	StringTable.GetString(10021)	,		strMode	);
					   	}
					   	catch{}
						// Disk runs get extra report lines. The saved-disk case and method index 1
						// write the same second line.
						if(	allDisksCheckBox.Checked	)
						{
							try
							{
							string temp=	StringTable.GetString(10048)	;
							if(	listPhysicalDisks	)
							{
								temp	=	StringTable.GetString(10109);
								WriteReportLine(temp	);
								temp	=	StringTable.GetString(10172);
								WriteReportLine(temp	);
							}
							else
							{
								WriteReportLine(temp	);
								if(	methodComboBox.SelectedIndex == 0	)
								{
									temp	=	StringTable.GetString(10275);
									WriteReportLine(temp	);
								}
								else
								{
									temp	=	StringTable.GetString(10172);
									WriteReportLine(temp	);
								}
							}
							}
							catch{}
						}
					   	// The default for file wipes. The disk branches below replace it with the
					   	// drive text.
					   	string strDrive	=	selectedEntries[0].ToString();
							
					   	if(	allDisksCheckBox.Checked	)
						{
						   	if(	listPhysicalDisks	)
						   	{
							   	wipeEntireDisk	=	true;
				      				strDrive  =	driveComboBox.SelectedItem.ToString();
							      		// Only the text before the first space is kept and used as
							      		// the registry value name for this disk.
							      		if(	strDrive.IndexOf(	' '	) != -1	)
							      		{
						         			int i1 =	strDrive.IndexOf(	' '	);
						         			strDrive=	strDrive.Substring(0, i1);
							      		}
							   	string result =	String.Empty;
				   		   	string sizeInGB =string.Empty;
							   	RegistryKey rkey =	Registry.ClassesRoot.OpenSubKey(	StringTable.GetString(10324) 	);
							   	if(	rkey != null	)
							   	{
									   try
									   {
										   // The stored value is parsed as a byte count into
										   // TotalBytes. A missing, empty or unparsable value
										   // leaves TotalBytes as it was.
										   Object o	=rkey.GetValue(strDrive);
										      if(o!=null && o.ToString()!="")
										      {
												 	string test=o.ToString();
												 	long val =	Convert.ToInt64(	test	);
													TotalBytes	=	val;
													sizeInGB	=	FileHelpers.FormatFileSize(val)	;
										      }
									   }
									   catch{}
						   			   rkey.Close();
							   	}
					      			SizeCaptionLabel.Visible	=true;
				      				SizeLabel.Visible	=true;
					      			SizeCaptionLabel.Text		=	StringTable.GetString(10361);
							}
				      		else
				      		{
				      			System.IO.DriveInfo driveInfo = new System.IO.DriveInfo(	strDrive	);
						      	switch(	methodComboBox.SelectedIndex	)
						      	{
						      		// Index 0 sizes the run by the drive's free space and leaves
						      		// the rest of the disk alone. Index 1 sizes it by the whole
						      		// volume. Any other index leaves TotalBytes and wipeEntireDisk
						      		// unchanged.
						      		case 0:
									wipeEntireDisk=false;
									TotalBytes 	=	driveInfo.AvailableFreeSpace;
						      			SizeCaptionLabel.Visible	=true;
						      			SizeLabel.Visible	=true;
						      			SizeCaptionLabel.Text		=StringTable.GetString(10400);
									break;
						      		case 1:
									wipeEntireDisk=true;
									TotalBytes 	=	driveInfo.TotalSize;
						      			SizeCaptionLabel.Visible	=true;
						      			SizeLabel.Visible	=true;
						      			SizeCaptionLabel.Text		=	StringTable.GetString(10361);
									break;
						      	}
				      		}
						   // Disk runs switch FileWiper to low-memory mode and file runs switch it
						   // off. Both direct its logs to the install directory.
						   FileWiper.LowMemoryMode 	=	true;
						   FileWiper.LogDirectory	=	installDirectory;
						   ItemCaptionLabel.Text	=StringTable.GetString(10437);
						   TitleLabel.Text		=	StringTable.GetString(10480)	;
						   TitleLabel.Visible	=true;
						   FileNameLabel.Visible	=	true;
						   if(listPhysicalDisks)
						   	FileNameLabel.Text	=	strDrive;
						   else
						   	FileNameLabel.Text	=	strDrive+StringTable.GetString(7049);
						   ItemCaptionLabel.Visible	=true;
					   	}
					   	else
					   	{
						   	FileWiper.LowMemoryMode 	=	false;
						   	FileWiper.LogDirectory	=	installDirectory;
							TitleLabel.Text		=	StringTable.GetString(10513);
						   ItemCaptionLabel.Text	=	StringTable.GetString(10550);
						   try
						   {
						   	   string TmpPath=StringTable.GetString(10593);
						   	   WriteReportLine(TmpPath	);
						   }
						   catch{}
					   	}
					   	SetProgress	(	-1	);
						// Both branches start RunWipe on a new thread, switch StartButton to the
						// running text checked above, and disable Back.
						if(	UseSecureMode	)
						{
							wipeThread	=	new System.Threading.Thread	(	new ThreadStart(	RunWipe	)	);
							if(	wipeThread!= null)
							{
								StartButton.Text	=	StringTable.GetString(7249);
								backButton.Enabled=false;
							}
							wipeThread.Start();
					      		// In secure mode this handler waits until wipeCompleted is signaled,
					      		// handling the window's messages meanwhile, so that the worker's Invoke
					      		// calls still run on the UI thread.
					      		while(	!wipeCompleted.WaitOne(50)	)
					      			Application.DoEvents();
						}else
						{
							
							wipeThread	=	new System.Threading.Thread	(	new ThreadStart(	RunWipe	)	);
							if(	wipeThread!= null)
							{
								StartButton.Text	=	StringTable.GetString(7249);
								backButton.Enabled=false;
							}
							wipeThread.Start();
						}
					   
					}
				}
				catch(Exception ex)
				{ 
					// Any exception from this step is shown in full, and the wizard stays where it
					// is.
					DialogResult result= MessageBox.Show(ex.ToString());
				}
				return;
			}
			wizardStep++;
			ApplyStep	(	wizardStep	);
			// On entering step 3, the tree and top-level folder list are cleared and treeLoader is
			// started in the background. The folder tree is rebuilt from scratch each time this
			// step is reached.
			if(wizardStep==3)
			{
				treeLoaded=	false;
				if(	RootNode	!= null)
					RootNode.Nodes.Clear();
				if(	DirectoryTree	!= null)
					DirectoryTree.Nodes.Clear();
				topLevelFolders.Clear();
				OptionsGroup.Visible=true;
				confirmButton.Visible	=true;
				treeLoader.RunWorkerAsync();
			}
			}
		}
    }
}
