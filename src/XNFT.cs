using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows; // Import the Windows namespace for MessageBox

namespace Creatortool
{
    public class XNFT
    {
        public string file_location = null;
        public void RunXNFT(string creatorName, string xnftName, string fileType)
        {
            if (string.IsNullOrEmpty(file_location))
            {
                MessageBox.Show("Please import a 3D file before creating the XNFT.");
            }
            else
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog
                {
                    Title = "Select XNFT Folder Location",
                    FileName = "XNFT",
                    Filter = "Folder|*.*",
                    CheckPathExists = true,
                    RestoreDirectory = true
                };

                bool? result = saveFileDialog.ShowDialog();

                if (result == true)
                {
                    // Obtain the selected folder located 
                    string folderLocation = Path.GetDirectoryName(saveFileDialog.FileName);

                    string xnftDescription = "";
                    // The ledger check in MainWindow looks for "<package folder name>.xnft", so
                    // the ledger copy below is named from this folder name.
                    string xnftFolderName = creatorName + "_" + xnftName + "_XNFT";
                    // The timestamp goes into the JSON and, with colons replaced, into a file
                    // name, e.g. "2024-01-05 14:30:00" becomes "2024-01-05 14-30-00".
                    string formattedDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); // Format the current date and time

                    // Create folder structure
                    string xnftFolderPath = Path.Combine(folderLocation, xnftFolderName);
                    // A package with the same names in this place is left as it is, since
                    // File.Copy below and the read-only signature would fail partway.
                    if (Directory.Exists(xnftFolderPath))
                    {
                        MessageBox.Show("An XNFT with this creator and name already exists here.", "XNFT Creator");
                        return;
                    }
                    Directory.CreateDirectory(xnftFolderPath);

                    // Create the "assets" folder
                    string assetsFolderPath = Path.Combine(xnftFolderPath, "assets");

                    string signatureFolderPath = Path.Combine(xnftFolderPath, "signature");

                    Directory.CreateDirectory(assetsFolderPath);
                    Directory.CreateDirectory(signatureFolderPath);


                    // Copy the selected file to the "assets" folder
                    // The model file is named from xnftName plus the imported extension, and
                    // modelFile in the metadata points at the same relative path.
                    string destinationFilePath = Path.Combine(assetsFolderPath, xnftName + fileType);
                    File.Copy(file_location, destinationFilePath);

                    // Create metadata file (XNFT file) with JSON content
                    string metadata = @"
        {
              ""name"": """ + xnftName + @""",
              ""description"": """ + xnftDescription + @""",
              ""creator"": """ + creatorName + @""",
              ""digitalSignatureFile"": ""signature/digital_signature.hex"",
              ""modelFile"": ""assets/" + xnftName + fileType + @""", 
              ""ownershipHistory"": 
            [
             {
                 ""date"": """ + formattedDateTime + @""",
                    ""owner"": """ + creatorName + @"""
                }
             ]
        }";

                    string xnftFilePath = Path.Combine(xnftFolderPath, "asset.xnft");
                    // The metadata is built by plain string joining, so a quote or backslash in a
                    // name or author ends up unescaped in the file.
                    File.WriteAllText(xnftFilePath, metadata);


                    // Create digital signature (dummy content for now)
                    string dummySignatureContent = "placeholder-digital-signature";

                    // Convert dummy signature content to bytes
                    byte[] signatureBytes = Encoding.UTF8.GetBytes(dummySignatureContent);

                    // Convert bytes to hexadecimal
                    string signatureHex = BitConverter.ToString(signatureBytes).Replace("-", "");

                    // This path must match digitalSignatureFile in the metadata, and the
                    // "signature" folder must already exist.
                    string signatureFilePath = Path.Combine(xnftFolderPath, "signature/digital_signature.hex");
                    // The hex text holds two upper-case hex digits per UTF-8 byte, so the
                    // 29-character placeholder gives 58 characters.
                    File.WriteAllText(signatureFilePath, signatureHex);

                    // Create and record into ownership history 
                    // Replace colons with hyphens in the timestamp for a valid file name
                    string safeTimestamp = formattedDateTime.Replace(':', '-');
                    // The owner index is fixed at 1, since only the creator is recorded at
                    // creation.
                    string txtFilename = safeTimestamp + "_owner1.txt"; // Lets assume its the first owner the fileOwner is the creatorName
                    string ownershipFolderPath = Path.Combine(xnftFolderPath, "ownership_history");
                    Directory.CreateDirectory(ownershipFolderPath); // Create the folder directly under "ownershipFolderPath"

                    string txtFilePath = Path.Combine(ownershipFolderPath, txtFilename);
                    File.WriteAllText(txtFilePath, " Creator:" + creatorName + "  Date:" + safeTimestamp + " ");

                    //Make it write protect
                    File.SetAttributes(signatureFilePath, FileAttributes.ReadOnly);

                    //Store the XNFT file into blockchain 
                    string blockChain = Properties.Settings.Default.Blockchain;
                    string xnftFilePathInBlockchain = Path.Combine(blockChain, xnftFolderName + ".xnft");
                    // This text must stay byte-for-byte equal to asset.xnft, since CheckBlockchain
                    // counts a package as active only when the two files match exactly.
                    File.WriteAllText(xnftFilePathInBlockchain, metadata);


                    //Confirmation message. 
                    MessageBox.Show("XNFT created.", "XNFT Creator");

                    // Open the XNFT folder for the user
                    Process.Start("explorer.exe", xnftFolderPath);

                }

            }
        }
        public string ImportFile()
        {
            // 3D File Import Dialog
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // The filter only guides the choice; "All Files" lets any extension through.
            openFileDialog.Filter = "GLB Files (*.glb)|*.glb|FBX Files (*.fbx)|*.fbx|OBJ Files (*.obj)|*.obj|GLTF Files (*.gltf)|*.gltf|All Files (*.*)|*.*";
            openFileDialog.Title = "Select a File";

            bool? dialogResult = openFileDialog.ShowDialog();

            if (dialogResult == true)
            {
                // The path is kept on the instance for RunXNFT, which refuses to run while it is
                // null or empty.
                this.file_location = openFileDialog.FileName;
                // The extension is lower-cased, e.g. "Model.GLB" gives "glb".
                string fileExtension = Path.GetExtension(file_location).TrimStart('.').ToLower();
                return fileExtension;
            }
            else 
                return null;    
        }
    }
}
