/*
 * Scales and shifts its Content in response to pinch and pan gestures. Each gesture's Started
 * event captures the Content's current scale or translation; each Running update works from that
 * captured value and writes the result back to Content. startScale is shared by both handlers,
 * holding the current zoom between updates.
 */
using System;
using Xamarin.Forms;

namespace Ixdetix.Forms.Views
{
    /// <summary>
    /// Its content zooms with a pinch (1x to 4x) and moves with a pan while zoomed.
    /// </summary>
    public class PinchToZoomContainer : ContentView
    {
        private double startScale = 1;
        private double startX;
        private double startY;

        public PinchToZoomContainer()
        {
            var pinch = new PinchGestureRecognizer();
            pinch.PinchUpdated += OnPinchUpdated;
            GestureRecognizers.Add(pinch);
            var pan = new PanGestureRecognizer();
            pan.PanUpdated += OnPanUpdated;
            GestureRecognizers.Add(pan);
        }

        private void OnPinchUpdated(object sender, PinchGestureUpdatedEventArgs e)
        {
            if (e.Status == GestureStatus.Started)
            {
                startScale = Content.Scale;
            }
            else if (e.Status == GestureStatus.Running)
            {
                // Each update multiplies the running scale by e.Scale and clamps it to 1–4, e.g. 1
                // × 1.5 = 1.5, then 1.5 × 1.2 = 1.8, and 3 × 1.5 = 4.5 becomes 4.
                startScale = Math.Clamp(startScale * e.Scale, 1, 4);
                Content.Scale = startScale;
                if (startScale == 1)
                {
                    // Back at 1x the content is recentred, since panning is not allowed at that
                    // scale.
                    Content.TranslationX = Content.TranslationY = 0;
                }
            }
        }

        private void OnPanUpdated(object sender, PanUpdatedEventArgs e)
        {
            if (e.StatusType == GestureStatus.Started)
            {
                startX = Content.TranslationX;
                startY = Content.TranslationY;
            }
            else if (e.StatusType == GestureStatus.Running && Content.Scale > 1)
            {
                // Scaling about the centre makes the content stick out by Width × (Scale − 1) / 2
                // on each side, e.g. width 300 at scale 2 allows ±150, so panning never shows the
                // space beyond an edge.
                var maxX = Content.Width * (Content.Scale - 1) / 2;
                var maxY = Content.Height * (Content.Scale - 1) / 2;
                Content.TranslationX = Math.Clamp(startX + e.TotalX, -maxX, maxX);
                Content.TranslationY = Math.Clamp(startY + e.TotalY, -maxY, maxY);
            }
        }
    }
}
