/*
 * WPF view for trying recognition by hand. One button picks an image and previews it, and the
 * other runs SnilsRecognitionWorker on the chosen path and shows the returned text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using Plgn_SnilsRecognition_Object.Work;

namespace SnilsRecognition.View
{
    public partial class SnilsRecognitionControl : UserControl
    {
        /// <summary>
        /// An empty string means no image is chosen. It is reset after each recognition, so every
        /// run needs a fresh pick.
        /// </summary>
        private string _imagePath = "";

        public SnilsRecognitionControl()
        {
            InitializeComponent();
        }

        private void ImageButtonClick(object sender, RoutedEventArgs e)
        {
            var openFileDialog = new OpenFileDialog();

            openFileDialog.Filter = "Image files (*.png;*.jpeg;*.jpg;*.bmp)|*.png;*.jpeg;*.jpg;*.bmp|All files (*.*)|*.*";
            openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);

            // ShowDialog returns bool?, and only an explicit true means a file was chosen.
            // Cancelling keeps the previous image and path.
            if (openFileDialog.ShowDialog() == true)
            {
                image.Source = new BitmapImage(new Uri(openFileDialog.FileName));
                _imagePath = openFileDialog.FileName;
            }
        }

        private void RecognizeButtonClick(object sender, RoutedEventArgs e)
        {
            resultText.Clear();
            resultText.Text = "Waiting ...";
            if (_imagePath != "")
            {
                // This calls the worker synchronously on the UI thread and replaces the "Waiting
                // ..." text with the result.
                resultText.Text = SnilsRecognitionWorker.Recognize(_imagePath);
                _imagePath = "";
            }
            else
            {
                resultText.Text = "image not loaded";
            }
        }
    }
}
