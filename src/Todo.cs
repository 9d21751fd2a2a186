/*
 * Keeps the outline tree's display state in step with each note, checks a web location for a newer
 * build, and reads and writes the notes outline as nested XML. Loading streams the file with an
 * XmlTextReader, rebuilds the node hierarchy in _model, collects the tag and user lists, and can
 * start a file watcher. Saving disables that watcher, writes the same element layout recursively,
 * and turns it back on, so the program's own writes do not prompt a reload. Both the loader and
 * the update checks compare versions through ConvertVertionToInt32, which packs a four-part
 * version into one integer.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.Net;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;

namespace Todo
{
	public partial class Todo : System.Windows.Forms.Form, MRUSample.IMRUClient
	{
		# region Public and Private Nodes

		/// <summary>
		/// Re-applies status image and row height to every node in the view; each TreeNodeAdv's Tag
		/// is expected to hold its model Node.
		/// </summary>
		private void SetNodes(Aga.Controls.Tree.TreeViewAdv tva)
		{
			foreach (TreeNodeAdv n in tva.AllNodes)
			{
				Aga.Controls.Tree.Node nd = (Aga.Controls.Tree.Node)n.Tag;
				SetImage(nd);
				SetHeight(nd,n);
			}
		}

		/// <summary>
		/// Hides a row by giving it zero height and collapsing it, otherwise sizes it by depth. tna
		/// may be null, in which case only the model node is updated.
		/// </summary>
		internal void SetHeight(Aga.Controls.Tree.Node n, TreeNodeAdv tna)
		{
            bool highlight=false;

            // Date filter entries 4 and 5, or a highlighted node, bypass the start-date hiding
            // below but not the Filtered check.
            if (_comboBoxDateFilter.SelectedIndex == 4 || _comboBoxDateFilter.SelectedIndex == 5 || n.Highlighted) highlight = true;

            // Actions that you havent reached yet
            // A Start Date of a Project that you havent reached yet
            // A Project that has not started yet
            if (Utility.Settings.HideActionsUntilStartDate && !highlight)
            {
                if (n.BeginDate.Date > DateTime.Today.Date)
                {
                    // Collapsing as well as zeroing the height keeps the hidden node's children
                    // from showing under an invisible row.
                    n.Height = 0;
                    if (tna != null)
                    {
                        tna.IsExpanded = false;
                        tna.Height = 0;
                    }
                    return;
                }
            }

            if (n.Filtered)
            {
                n.Height = 0;
                if (tna != null)
                {
                    tna.IsExpanded = false;
                    tna.Height = 0;
                }
                return;
            }

			// A node whose parent has no parent sits directly under the model root, so it gets the
			// top-level height; deeper nodes get the default height.
			if (n.Parent.Parent == null)
			{
				n.Height = Utility.Settings.Level0Height;
				if (tna != null) tna.Height = Utility.Settings.Level0Height;
			}
			else
			{
				n.Height = Utility.Settings.DefaultHeight;
				if (tna != null) tna.Height = Utility.Settings.DefaultHeight;
			}
		}

		/// <summary>
		/// Maps the node's status to one of the form's image fields; a status not listed here
		/// leaves the current image unchanged.
		/// </summary>
		internal void SetImage(Aga.Controls.Tree.Node n)
		{
			switch (n.Status)
			{
				case Aga.Controls.Tree.Node.ENodeStatus.Done:
					n.Image = done;
					break;
				case Aga.Controls.Tree.Node.ENodeStatus.Hold:
					n.Image = hold;
					break;
				case Aga.Controls.Tree.Node.ENodeStatus.Next:
					n.Image = next;
					break;
				case Aga.Controls.Tree.Node.ENodeStatus.Someday:
					n.Image = someday;
					break;

				case Aga.Controls.Tree.Node.ENodeStatus.Action:
					n.Image = action;
					break;
                case Aga.Controls.Tree.Node.ENodeStatus.Inbox:
                    n.Image = inbox;
                    break;
			}
		}
		# endregion

        /// <summary>
        /// Foreground update check: downloads version.txt, takes the text before the first '|' as
        /// the published version and compares it with the running assembly. Every outcome,
        /// including any exception from the download or parsing, is reported in a message box.
        /// </summary>
        private void CheckVersionSync()
        {
            try
            {
                WebClient client = new WebClient();
                string urlCheck = urlGTDTodo + "version.txt";

                byte[] buf = client.DownloadData(urlCheck);
                string str = new ASCIIEncoding().GetString(buf);
                string[] info = str.Split('|');
                // Both sides go through ConvertVertionToInt32, so a version string without exactly
                // four parts counts as 0 and is never newer.
                int newVersion = ConvertVertionToInt32(info[0]);
                string verProject = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                int verCurrent = ConvertVertionToInt32(verProject);

                if (verCurrent < newVersion)
                {
                    string message = string.Format("Newer Version {0} is available, download it?", info[0]);
                    DialogResult res = MessageBox.Show(message, "GTDTodo", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (res == DialogResult.Yes)
                    {
                        string downloadURL = urlGTDTodo + "GTDTodo." + info[0] + ".exe";
                        // Process.Start on a URL hands it to the system's default handler,
                        // normally the browser, which performs the download.
                        Process.Start(downloadURL);
                    }
                }
                else
                {
                    string message = string.Format("Your version {0} is the latest already.", verProject);
                    MessageBox.Show(message, "GTDTodo", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "GTDTodo", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Background update check: starts the download and returns at once;
        /// DownloadDataCompletedCallback does the comparison. Only the setup can throw here, and
        /// that is only written to the console.
        /// </summary>
        private void CheckVersionAsync()
        {
            try
            {
                WebClient client = new WebClient();
                AutoResetEvent waiter = new AutoResetEvent(false);
                client.DownloadDataCompleted += DownloadDataCompletedCallback;
                string urlCheck = urlGTDTodo + "version.txt";
                Uri addr = new Uri(urlCheck);
                // The AutoResetEvent travels as the user state so the callback can signal and
                // release it.
                client.DownloadDataAsync(addr, waiter);
            }
            catch (Exception ee)
            {
                Console.WriteLine(ee.Message);
            }
        }

        /// <summary>
        /// Runs when the background download finishes; a newer version is announced through the
        /// alert icon instead of a dialog, and nothing is shown when the version is current or the
        /// download failed or was cancelled.
        /// </summary>
        private void DownloadDataCompletedCallback(Object sender, DownloadDataCompletedEventArgs e)
        {
            AutoResetEvent waiter = (AutoResetEvent)e.UserState;
            try
            {
                if (!e.Cancelled && (e.Error == null))
                {
                    byte[] buf = e.Result;
                    string str = new ASCIIEncoding().GetString(buf);
                    string[] info = str.Split('|');

                    if (info[0].Length < 16)
                    {
                        int newVersion = ConvertVertionToInt32(info[0]);
                        string verProject = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                        int verCurrent = ConvertVertionToInt32(verProject);

                        if (verCurrent < newVersion)
                        {
                            string downloadURL = urlGTDTodo + "GTDTodo." + info[0] + ".exe";

                            _alertIcon.AddCustomAlert("Download it at:" + downloadURL,
                                            "There is a newer version of GTDTodo available.",
                                            "New Version Available");
                        }
                    }
                }
            }
            finally
            {
                // The finally block signals and closes the event and disposes the WebClient
                // whether or not parsing succeeded; there is no catch, so a parse exception still
                // propagates after cleanup.
                waiter.Set();
                waiter.Close();
                ((WebClient)sender).Dispose();
            }
        }

        private int ConvertVertionToInt32(String verStr)
        {
            int verComp = 0;
            String[] verInfo = verStr.Split('.');
            // Assume version number is [0-255].[0-255].[0-255].[0-255]
            if (verInfo.Length == 4)
            {
                int shift = 0;
                for (int i = verInfo.Length - 1; i >= 0; i--)
                {
                    int item = Convert.ToInt32(verInfo[i]);
                    verComp += item << shift;
                    shift += 8;
                }
            }
            return verComp;
        }

		# region Xml File Handling

		/// <summary>
		/// Reads Settings.NotesFile into _model, appending notes to it, and returns whether it
		/// succeeded. bFromOpen also sets up the file watcher. If the file does not exist it is
		/// dropped from the MRU list, created, and loaded again with bFromOpen true.
		/// </summary>
		private bool LoadFile(bool bFromOpen)
		{
			bool success = true;

			this.treeViewOutline.BeginUpdate();
			if (File.Exists(Utility.Settings.NotesFile))
			{
				// Tag and user lists, their menus and filters are cleared first because the loop
				// below refills _tags and _users from the file.
				_users.Clear();
				_checkedUsers.Clear();
				toolStripButtonUsers.Enabled = false;
				ClearUsersFilter();
				usersToolStripMenuItem.DropDown.Items.Clear();
				toolStripDropDownButtonUsers.DropDownItems.Clear();

				_tags.Clear();
				_checkedTags.Clear();
				toolStripButtonTags.Enabled = false;
				ClearTagsFilter();
				editTagsToolStripMenuItem.DropDown.Items.Clear();
				toolStripDropDownButtonTags.DropDownItems.Clear();

				XmlTextReader fileReader = new XmlTextReader(Utility.Settings.NotesFile);
				// Setting XmlResolver to null stops the reader from resolving external resources
				// such as a DTD.
				fileReader.XmlResolver = null;
				try
				{
					// We have a new file.
					string currIndex = "";

					while (fileReader.Read())
					{
						// A fresh Node is created on every Read call, but only the Note case below
						// fills and keeps it.
						Aga.Controls.Tree.Node node = new Aga.Controls.Tree.Node();
                        string nodeId;

						switch (fileReader.NodeType)
						{
							case XmlNodeType.Element: // The node is an element.
								switch (fileReader.Name)
								{
                                    case "Version":
                                        {
                                            fileReader.Read();
                                            String ver = fileReader.Value;
                                            int verFile = ConvertVertionToInt32(ver);
                                            String verProject = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                                            int verCurrent = ConvertVertionToInt32(verProject);
                                            // If xml saved by hisgher version, don't load it to avoid losting meta information.
                                            if (verFile > verCurrent)
                                            {
                                                string message = string.Format("Xml File Version is {0} while {1} is needed", ver, verProject);
                                                MessageBox.Show(message, "Invalid Data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                mruManager.Remove(Utility.Settings.NotesFile);
                                                this.treeViewOutline.EndUpdate();
                                                return false;
                                            }
                                            break;
                                        }
									case "Note":
										// Reads this note's field elements until Text, then
										// breaks. Text must therefore come after the other fields;
										// child Note elements written after Text are picked up by
										// the outer loop.
										while (fileReader.Read())
										{
                                            if (fileReader.NodeType == XmlNodeType.Element && fileReader.Name == "BeginDate")
                                            {
                                                fileReader.Read();
                                                // Dates are read with Convert.ToDateTime using the
                                                // current culture, matching the DateTime.ToString
                                                // output that WriteNotes writes.
                                                node.BeginDate = Convert.ToDateTime(fileReader.Value);
                                            }
											else if (fileReader.NodeType == XmlNodeType.Element && fileReader.Name == "DueDate")
											{
												fileReader.Read();
												node.DueDate = Convert.ToDateTime(fileReader.Value);
											}
											else if (fileReader.NodeType == XmlNodeType.Element && fileReader.Name == "Status")
											{
												fileReader.Read();
												node.Status = ConvertToStatus(fileReader.Value);
											}
											else if (fileReader.NodeType == XmlNodeType.Element && fileReader.Name == "Priority")
											{
												fileReader.Read();
												node.Priority = ConvertToPriority(fileReader.Value);
											}
											else if (fileReader.NodeType == XmlNodeType.Element && fileReader.Name == "CompletedDate")
											{
												fileReader.Read();
												node.CompletedDate = Convert.ToDateTime(fileReader.Value);
											}
											else if (fileReader.NodeType == XmlNodeType.Element && fileReader.Name == "Duration")
											{
                                                fileReader.Read();

                                                // Check valid format
                                                if (fileReader.Value.Length > 1)
                                                {
                                                    string tag = fileReader.Value.Substring(fileReader.Value.Length - 1);
                                                    tag = tag.ToLower();
                                                    if (tag == "w" || tag == "d" || tag == "h" || tag == "m" )
                                                    {
                                                        node.Duration = fileReader.Value;
                                                    }
                                                    else
                                                    {
                                                        node.Duration = "";
                                                    }
                                                }
											}
											else if (fileReader.NodeType == XmlNodeType.Element && fileReader.Name == "LastModified")
											{
												fileReader.Read();
												node.LastModified = Convert.ToDateTime(fileReader.Value);
											}
											else if (fileReader.NodeType == XmlNodeType.Element && fileReader.Name == "Tags")
											{
												fileReader.Read();
												string t = fileReader.Value.Trim();
												if (!string.IsNullOrEmpty(t))
												{
													// Only the whole value is trimmed; each
													// comma-separated item is added to _tags as it
													// stands, without duplicates or empty items.
													string[] ts = t.Split(new char[] { ',' });
													foreach (string tt in ts)
													{
														if (!string.IsNullOrEmpty(tt) && !_tags.Contains(tt)) _tags.Add(tt);
													}
												}
												node.Tags = t;
											}
											else if (fileReader.NodeType == XmlNodeType.Element && fileReader.Name == "Users")
											{
												fileReader.Read();
												string u = fileReader.Value.Trim();
												if (!string.IsNullOrEmpty(u))
												{
													string[] us = u.Split(new char[] { ',' });
													foreach (string uu in us)
													{
														if (!string.IsNullOrEmpty(uu) && !_users.Contains(uu)) _users.Add(uu);
													}
												}
												node.Users = u;
											}
											else if (fileReader.NodeType == XmlNodeType.Element && fileReader.Name == "Comment")
											{
												fileReader.Read();
												node.Note = fileReader.Value;
											}
											else if (fileReader.NodeType == XmlNodeType.Element && fileReader.Name == "Logs")
											{
                                                // LogHistory is created when the Logs element opens,
                                                // so the Log entries that follow have a list to add
                                                // to.
                                                node.LogHistory = new System.Collections.Generic.List<Aga.Controls.Tree.Node.LogEntity>();
											}
											else if (fileReader.NodeType == XmlNodeType.Element && fileReader.Name == "Log")
											{
                                                // Log attributes are read by position, so they must
                                                // stay in the order WriteNotes writes them: text,
                                                // duration, time.
                                                fileReader.MoveToAttribute(0);
                                                Aga.Controls.Tree.Node.LogEntity e;
                                                e.text = fileReader.Value;
                                                fileReader.MoveToAttribute(1);
                                                e.duration = fileReader.Value;
                                                fileReader.MoveToAttribute(2);
                                                e.time = fileReader.Value;
                                                node.LogHistory.Add(e);
                                            }
											else if (fileReader.NodeType == XmlNodeType.Element && fileReader.Name == "Text")
											{
												fileReader.Read();
												node.Text = fileReader.Value;
                                                break;
											}
										}

                                        Collection<Aga.Controls.Tree.Node> nodes = _model.Nodes;
                                        nodeId = currIndex;
                                        // Walks currIndex from its rightmost index, which belongs
                                        // to the top level, down to the deepest one. Example:
                                        // "0|2" takes _model.Nodes[2], then its child 0, and the
                                        // new note is added under that child.
                                        while (!string.IsNullOrEmpty(nodeId))
                                        {
                                            nodes = nodes[Convert.ToInt32(nodeId.Substring(nodeId.LastIndexOf("|") + 1))].Nodes;
                                            if (nodeId.LastIndexOf("|") > 0)
                                                nodeId = nodeId.Remove(nodeId.LastIndexOf("|"));
                                            else
                                                nodeId = "";
                                        }

                                        nodes.Add(node);
                                        InsertToNextActions(node);

                                        if (string.IsNullOrEmpty(currIndex))
                                        {
                                            // A top-level note's path is just its index in
                                            // _model.Nodes; a child's index is put in front of its
                                            // parent's path.
                                            currIndex = (_model.Nodes.Count - 1).ToString();
                                        }
                                        else
                                        {
                                            currIndex = (nodes.Count-1) + "|" + currIndex;
                                        }

										break;
								}
								break;
							case XmlNodeType.EndElement:
								switch (fileReader.Name)
								{
									// Closing a Note drops the deepest index from the path, so the
									// next sibling resolves to the same parent. Example: "0|2"
									// becomes "2", and "2" becomes "".
									case "Note":
										if (currIndex.LastIndexOf("|") > 0)
											currIndex = currIndex.Remove(0, currIndex.IndexOf("|") + 1);
										else
											currIndex = "";
										break;
								}
								break;
						}
					}

                    // Sort scores are computed on top-level nodes only; anything further down is
                    // left to ComputeSortScore itself.
                    foreach (Aga.Controls.Tree.Node n in _model.Nodes)
                    {
                        n.ComputeSortScore();
                    }
                    AppendFileNameToTitle(Utility.Settings.NotesFile);

                    LoadTags();
					LoadUsers();

					if (bFromOpen)
					{
						// An existing watcher is paused while its path and filter are changed,
						// then re-armed. The Changed handler is attached on each call that reaches
						// here.
						if (this.fileChangeWatcher == null)
							this.fileChangeWatcher = new System.IO.FileSystemWatcher();
						else
							this.fileChangeWatcher.EnableRaisingEvents = false;

						this.fileChangeWatcher.Path = System.IO.Path.GetDirectoryName(Utility.Settings.NotesFile);
						if (this.fileChangeWatcher.Path == "")
							this.fileChangeWatcher.Path = @".\";
						this.fileChangeWatcher.Filter = System.IO.Path.GetFileName(Utility.Settings.NotesFile);
						this.fileChangeWatcher.Changed += new FileSystemEventHandler(fileChangeWatcher_Changed);
						this.fileChangeWatcher.EnableRaisingEvents = true;
						// SynchronizingObject marshals the watcher's events onto the form's
						// thread, which fileChangeWatcher_Changed needs because it shows a dialog.
						this.fileChangeWatcher.SynchronizingObject = this;
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show("Error loading file: " + ex.Message, "Error Loading File", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
					success = false;
				}
				finally
				{
					fileReader.Close();
				}
			}
			else
			{
				mruManager.Remove(Utility.Settings.NotesFile);
				// If creation or the second load fails, success becomes false and the file is not
				// added back to the MRU list.
				success &= CreateFile() && LoadFile(true);
			}
			this.treeViewOutline.EndUpdate();

			if (success) mruManager.Add(Utility.Settings.NotesFile);

			return success;
		}

		/// <summary>
		/// Offers to reload the notes file after an outside change, asking at most once in any
		/// two-second span.
		/// </summary>
		private void fileChangeWatcher_Changed(object sender, FileSystemEventArgs e)
		{
			if (e.ChangeType == WatcherChangeTypes.Changed)
			{
				// One modification can raise the event more than once: ask once for the changes of two seconds.
				if (DateTime.Now - _reloadAsked > TimeSpan.FromSeconds(2))
				{
					_reloadAsked = DateTime.Now;
					string message = string.Format("'{0}' is modified by other applications\nReload it?", e.FullPath);
					DialogResult result = MessageBox.Show(message, "GTDTodo", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
					if (result == DialogResult.Yes)
					{
						OpenFile(Utility.Settings.NotesFile, false);
					}
					// Setting the time again after the dialog restarts the two-second window from
					// when the user answers, so events raised while the prompt was open do not ask
					// again.
					_reloadAsked = DateTime.Now;
				}
			}
		}

		/// <summary>
		/// Writes the whole outline back to Settings.NotesFile and also saves the settings; any
		/// failure is reported in one message box.
		/// </summary>
		private bool Save()
		{
			try
			{
				// The previous file is copied to ".bak" first; if the copy fails, for example
				// because the file does not exist yet, the error is only logged and saving goes
				// on.
				File.Copy(Utility.Settings.NotesFile, Utility.Settings.NotesFile + ".bak", true);
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}

			bool success = true;
			this._neverSaved = _undo.Count == 0;
			// The watcher is paused during the write so this save does not trigger the reload
			// prompt, and is turned back on afterwards whether or not saving succeeded.
			if (this.fileChangeWatcher != null)
				this.fileChangeWatcher.EnableRaisingEvents = false;
			XmlTextWriter fileWriter = null;
			try
			{
				fileWriter = new XmlTextWriter(Utility.Settings.NotesFile, new UTF8Encoding());
				fileWriter.Formatting = Formatting.Indented;
				fileWriter.WriteStartDocument();
				fileWriter.WriteStartElement("Notes");

                String ver = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                // The Version element comes before any Note, so LoadFile sees it and can refuse
                // the file before reading any notes.
                fileWriter.WriteElementString("Version", ver);

				success &= WriteNotes(fileWriter, _model.Nodes);

				fileWriter.WriteEndElement();
				fileWriter.WriteEndDocument();
				fileWriter.Flush();
				Utility.Settings.Save();
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				success = false;
			}
			finally
			{
				if (fileWriter != null) fileWriter.Close();
			}
			this.Changed(success);
			if (this.fileChangeWatcher != null)
				this.fileChangeWatcher.EnableRaisingEvents = true;

			if (!success)
			{
				MessageBox.Show("There was an error saving the file.", "Error saving file.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification, false);
			}

			return success;
		}

		/// <summary>
		/// Recursively writes each note and its children, and returns false if any level threw.
		/// Exceptions are caught per level, so the outer levels go on writing after a failure
		/// below.
		/// </summary>
		private bool WriteNotes(XmlTextWriter fileWriter, Collection<Aga.Controls.Tree.Node> nodes)
		{
			bool success = true;
			try
			{
				foreach (Aga.Controls.Tree.Node n in nodes)
				{
					// Skips _noNode, and an Inbox-status node titled "Inbox" with no children, so
					// an empty inbox placeholder is not saved.
					if (n == _noNode) continue;
					if (n.Status == Aga.Controls.Tree.Node.ENodeStatus.Inbox && n.Text == "Inbox" && n.Nodes.Count == 0) continue;

					fileWriter.WriteStartElement("Note");
					fileWriter.WriteElementString("BeginDate", n.BeginDate.ToString());
					fileWriter.WriteElementString("DueDate", n.DueDate.ToString());
					fileWriter.WriteElementString("CompletedDate", n.CompletedDate.ToString());
					fileWriter.WriteElementString("LastModified", n.LastModified.ToString());
					// A null Duration is written as an empty element; on load, a value shorter
					// than two characters leaves Duration unset.
					fileWriter.WriteElementString("Duration", n.Duration?? "");
					fileWriter.WriteElementString("Status", GetNodeStatusString(n.Status));
					fileWriter.WriteElementString("Priority", n.PriorityText);
					fileWriter.WriteElementString("Tags", n.Tags);
					fileWriter.WriteElementString("Users", n.Users);
					fileWriter.WriteElementString("Comment", n.Note);

                    if (n.LogHistory != null)
                    {
                        fileWriter.WriteStartElement("Logs");
                        foreach (Aga.Controls.Tree.Node.LogEntity e in n.LogHistory)
                        {
                            fileWriter.WriteStartElement("Log");
                            fileWriter.WriteAttributeString("text", e.text);
                            fileWriter.WriteAttributeString("duration", e.duration);
                            fileWriter.WriteAttributeString("time", e.time);
                            fileWriter.WriteEndElement();
                        }
                        fileWriter.WriteEndElement();
                    }

					// Text is written after all other fields and before the child notes, because
					// LoadFile stops reading a note's fields at Text.
					fileWriter.WriteElementString("Text", n.Text);

					success &= WriteNotes(fileWriter, n.Nodes);
					fileWriter.WriteEndElement();
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				success = false;
			}
			return success;
		}
		# endregion
	}
}
