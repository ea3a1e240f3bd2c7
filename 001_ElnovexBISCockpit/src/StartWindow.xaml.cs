/*
 * Runs a start-up splash window that fades out and then shows the main window. Loading starts a
 * thread that waits two seconds and then triggers the fade on the UI thread. The StartAnimation
 * handler or an attempt to close the window triggers the fade earlier. The AlreadyFaded flag makes
 * the one-second opacity animation start only once, and its completion closes this window and
 * shows App.View_MainWindow.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Media.Animation;
using Elnovex.BISCockpit.View.StartWindow.Resources;

namespace Elnovex.BISCockpit
{
    /// <summary>
    /// Interaktionslogik für StartWindow.xaml
    /// </summary>
    public partial class StartWindow : Window
    {
        Thread workingThread = null;
        /// <summary>
        /// Set once the fade has begun. It lets the final Close pass through Window_Closing instead
        /// of restarting the fade.
        /// </summary>
        bool   AlreadyFaded;

        public StartWindow()
        {
            InitializeComponent();
            OnLanguageChanged(null, null);
            App.View_MainWindow.RequestLanguageChange += OnLanguageChanged;
        }
        
        private void ThreadProcSafe()
        {
            Thread.Sleep(2000);
            // The worker thread may not touch the window, so the fade is started through the
            // Dispatcher on the UI thread.
            this.Dispatcher.Invoke(new Action(() => { anim_Start(null); }));
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AlreadyFaded = false;
            buttonSkip.Focus();
            workingThread = new Thread(ThreadProcSafe);
            workingThread.Start();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            anim_Start(e);
        }
        
        private void anim_Start(CancelEventArgs e)
        {
            if (AlreadyFaded == false)
            {
                AlreadyFaded = true;
                // A close request is cancelled the first time so the fade can play. The Close from
                // anim_Completed then finds the flag set and goes ahead.
                if (e!=null)
                    e.Cancel = true;
                DoubleAnimation anim = new DoubleAnimation(0, TimeSpan.FromSeconds(1));
                anim.Completed += new EventHandler(anim_Completed);
                this.BeginAnimation(Window.OpacityProperty, anim);
            }
        }

        private void anim_Completed(object sender, EventArgs e)
        {
            Close();
            // The main window is shown only after the fade completes and this window has closed.
            App.View_MainWindow.Show();
        }
        
        private void StartAnimation(object sender, RoutedEventArgs e)
        {
            anim_Start(null);
        }

        public void OnLanguageChanged(object sender, EventArgs e)
        {
            buttonSkip.Content = StartWindowStrings.StartScreen_Button_01;
        }  
    }
}
