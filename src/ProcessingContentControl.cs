/*
 * Declares a ContentControl with a boolean IsContentProcessing dependency property, defaulting to
 * false, that styles, triggers and bindings can react to.
 */
using System.Windows;
using System.Windows.Controls;

namespace Quick_Diabete_2 {

    public class ProcessingContentControl : ContentControl {

        public static readonly DependencyProperty IsContentProcessingProperty;

        public bool IsContentProcessing {
            get { return (bool)GetValue(IsContentProcessingProperty); }
            set { SetValue(IsContentProcessingProperty, value); }
        }

        static ProcessingContentControl() {
            IsContentProcessingProperty = DependencyProperty.Register("IsContentProcessing", typeof(bool), typeof(ProcessingContentControl), new UIPropertyMetadata(false));
            // Makes WPF look up a default style keyed by this type, so the control's look comes
            // from a theme style rather than ContentControl's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ProcessingContentControl), new FrameworkPropertyMetadata(typeof(ProcessingContentControl)));
        }

        public ProcessingContentControl() {
        }
    }
}
