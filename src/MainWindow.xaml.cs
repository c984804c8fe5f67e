using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;


namespace Creatortool
{
    public partial class MainWindow : Window
    {

        private readonly XNFT xNFT;

        public MainWindow()
        {
            InitializeComponent();
            // The ledger path setting has to be written before CheckBlockchain reads it.
            UpdateBlockchainFolderPath();
            // Counting and checking run before the path box is filled, so a missing or unset
            // folder shows warnings as the window opens.
            CountFoldersAndUpdateUI();   // Count the number of folders immediately after initialization
            CheckBlockchain();
            xNFT = new XNFT();
            nftLocalPath.Text = Properties.Settings.Default.XNFTFolder;
        }

        private void Create_XNFT(object sender, RoutedEventArgs e)
        {
            NewXNFT newXNFT = new NewXNFT();
            // Show does not block, so the count runs when the window is closed and includes the
            // packages created in it.
            newXNFT.Closed += (s, args) => CountFoldersAndUpdateUI();
            newXNFT.Show();
        }

        private void UpdatePath_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog
            {
                CheckFileExists = false,
                CheckPathExists = true,
                FileName = "Select Folder",
                Filter = "Folder|*.*",
                InitialDirectory = Properties.Settings.Default.XNFTFolder
            };

            // Show dialog and get result
            bool? value = dlg.ShowDialog();

            if (value == true)
            {
                // Selected Directory Path
                nftLocalPath.Text = Path.GetDirectoryName(dlg.FileName);
                // The stored path is the parent of the dialog's file name, because a file dialog
                // is used to pick a folder.
                Properties.Settings.Default.XNFTFolder = nftLocalPath.Text;
                Properties.Settings.Default.Save();
                CountFoldersAndUpdateUI();
                // Both totals are refreshed so the active count and the folder count refer to the
                // same folder.
                CheckBlockchain();


            }

        }

        private void CreateFolder_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog
            {
                CheckFileExists = false,
                CheckPathExists = true,
                FileName = "XNFT_Folder",
                Filter = "Folder|*.*",
                InitialDirectory = Properties.Settings.Default.XNFTFolder
            };

            // Show dialog and get result
            bool? value = dlg.ShowDialog();

            if (value == true)
            {
                // Create Folder

                Directory.CreateDirectory(dlg.FileName);

                // Selected Directory Path
                Properties.Settings.Default.XNFTFolder = dlg.FileName;
                Properties.Settings.Default.Save();
                nftLocalPath.Text = dlg.FileName;
                CountFoldersAndUpdateUI();
                CheckBlockchain();
            }
        }

        private void OpenFolder(object sender, RoutedEventArgs e)
        {
            try
            {
                // Check if the XNFT folder path is set
                if (!string.IsNullOrEmpty(Properties.Settings.Default.XNFTFolder))
                {
                    // Open the folder using Windows Explorer
                    Process.Start("explorer.exe", Properties.Settings.Default.XNFTFolder);
                }
                else
                {
                    // Display a message if the folder path is not set
                    MessageBox.Show("XNFT folder path is not set.", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            catch (Exception ex)
            {
                // Display an error message if an exception occurs
                MessageBox.Show("Error opening XNFT folder: " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void CountFoldersAndUpdateUI()
        {
            try
            {
                // Check if the XNFT folder path is set
                if (!string.IsNullOrEmpty(Properties.Settings.Default.XNFTFolder))
                {
                    // Get the data from XNFT folder and check how many folders it has
                    int folderCount = Directory.GetDirectories(Properties.Settings.Default.XNFTFolder).Length;
                    // Assign the data to the TotalXNFT textblock in the frontend
                    TotalXNFT.Text = folderCount.ToString();
                }
                else
                {
                    // Display a message if the folder path is not set
                    MessageBox.Show("XNFT folder path is not set.", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            catch (Exception ex)
            {
                // Display an error message if an exception occurs
                MessageBox.Show("Error counting folders: " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void UpdateBlockchainFolderPath()
        {
            string currentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            string blockchainFolderPath = Path.Combine(currentDirectory, "Blockchain");

            // The folder is created on the first start; the setting is saved on every start, so a
            // reset or lost setting points at this folder again.
            if (!Directory.Exists(blockchainFolderPath))
            {
                // Create the directory
                Directory.CreateDirectory(blockchainFolderPath);
            }
            Properties.Settings.Default.Blockchain = blockchainFolderPath;
            Properties.Settings.Default.Save();
        }

        public void CheckBlockchain()
        {
            string XNFTFolderPath = Properties.Settings.Default.XNFTFolder;
            string BlockchainFolderPath = Properties.Settings.Default.Blockchain;

            // The default "NotPath" is not empty, so Directory.Exists is the check that catches
            // the unset folder path.
            if (string.IsNullOrEmpty(XNFTFolderPath) || string.IsNullOrEmpty(BlockchainFolderPath) || !Directory.Exists(XNFTFolderPath))
            {
                MessageBox.Show("XNFT or Blockchain folder path is not set.", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            string[] XNFTdirectories = Directory.GetDirectories(XNFTFolderPath);

            int activeXNFT = 0;

            foreach (string packageFolderPath in XNFTdirectories)
            {
                try
                {

                    string xnftFile = Path.Combine(packageFolderPath, "asset.xnft");
                    string contentOfXNFT = File.ReadAllText(xnftFile);
                    // The ledger copy is found by the package folder's own name, so renaming a
                    // package folder makes it count as invalid.
                    string blockchainXNFT = Path.Combine(BlockchainFolderPath, Path.GetFileName(packageFolderPath) + ".xnft");
                    string contentOfBlockchainXNFT = File.ReadAllText(blockchainXNFT);

                    // Compare the content of XNFT file and the blockchain XNFT file
                    if (contentOfXNFT.Equals(contentOfBlockchainXNFT))
                    {
                        activeXNFT++;

                    }

                }
                catch (Exception ex)
                {
                    // Handle any exceptions that may occur when reading/writing the file
                    MessageBox.Show("Error checking XNFT in folder " + packageFolderPath + ": " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);

                }
            }
            //Display the confirmation box with total number of valid XNFT
            ActiveXNFT.Text = activeXNFT.ToString();

            // Check if the number of valid XNFTs is equal to the total number of XNFTs
            if (activeXNFT == XNFTdirectories.Length)
            {
                MessageBox.Show("All XNFT files are valid and minted.", "Success", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                // Every subfolder that did not match, including ones that failed to read, counts
                // as invalid.
                int invalidFiles = XNFTdirectories.Length - activeXNFT;
                MessageBox.Show($"You have {invalidFiles} invalid and not minted XNFT files.", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);

            }
        }

    }

}
