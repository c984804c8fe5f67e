using Microsoft.Win32;
using System.IO;
using System.Windows;

namespace Creatortool
{
    public partial class NewXNFT : Window
    {
        /// <summary>
        /// The Import button and Create XNFT both prompt for a file through this instance, so the
        /// path it stores is the one RunXNFT copies.
        /// </summary>
        private readonly XNFT xNFT;
        private readonly MainWindow mainWindow;
        public NewXNFT()
        {
            InitializeComponent();

            mainWindow = (MainWindow)Application.Current.MainWindow;
            xNFT = new XNFT();
        }

        private void import(object sender, RoutedEventArgs e)
        {
            xNFT.ImportFile();
        }

        private void CreateXnft(object sender, RoutedEventArgs e)
        {
            // Input fields
            string xnftName = xName.Text;
            string creatorName = txtAuthor.Text;
            // This opens the file dialog again; cancelling returns null and leaves file_location
            // as set by an earlier import, so creation goes ahead with that file and its extension.
            string selectedFileType = xNFT.ImportFile();


            if (!string.IsNullOrEmpty(selectedFileType))
            {
                // ImportFile returns the extension lower-cased without its dot, e.g. "glb", so the
                // dot is restored here to build "name.glb".
                selectedFileType = "." + selectedFileType;
                xNFT.RunXNFT(creatorName, xnftName, selectedFileType);
            }
            else 
            {
                selectedFileType = Path.GetExtension(xNFT.file_location)?.ToLower();
                xNFT.RunXNFT(creatorName, xnftName, selectedFileType);  
            }
        }
    }
}
