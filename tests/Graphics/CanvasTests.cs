/*
 * Checks two canvas wrappers against a RecordingCanvas: ScalingCanvas multiplies what it passes on
 * by its current scale and saves and restores that scale with the state, and LoggingCanvas writes
 * each call to the console, indented inside a saved state, while passing it on unchanged. The
 * Console output collection keeps these tests from running alongside others that use the console.
 */
using System;
using System.IO;
using IxdeRia.Graphics;
using Xunit;

namespace Program.Tests.Graphics
{
    [Collection("Console output")]
    public class CanvasTests
    {
        [Fact]
        public void ScalingCanvasHandsOnScaledCallsAndKeepsItsFactorsPerState()
        {
            var vRecorder = new RecordingCanvas();
            var vCanvas = new ScalingCanvas(vRecorder);
            // With a scale of (2, 3), the rectangle (1, 1, 10, 10) is passed on as (2, 3, 20, 30).
            vCanvas.Scale(2, 3);
            vCanvas.DrawRectangle(1, 1, 10, 10);
            vCanvas.SaveState();
            // Scales multiply, so inside the saved state the factors are (4, 6), and the line (1,
            // 1, 2, 2) becomes (4, 6, 8, 12).
            vCanvas.Scale(2, 2);
            vCanvas.DrawLine(1, 1, 2, 2);
            // The recorded stroke size of 10 is 2 times the mean of the factors 4 and 6, while the
            // getter still returns the unscaled 2.
            vCanvas.StrokeSize = 2;
            Assert.Equal(2, vCanvas.StrokeSize, 3);
            // Restoring the state brings the factors back to (2, 3) for the oval and for the
            // path's rectangle (1, 1, 2, 2), which becomes (2, 3, 4, 6).
            vCanvas.RestoreState();
            vCanvas.FillOval(1, 1, 1, 1);
            var vPath = new EWPath();
            vPath.AddRectangle(new EWRectangle(1, 1, 2, 2));
            vCanvas.FillPath(vPath);

            Assert.Equal(new[]
            {
                "DrawRectangle(2, 3, 20, 30)", "SaveState()", "DrawLine(4, 6, 8, 12)", "StrokeSize(10)", "RestoreState()",
                "FillOval(2, 3, 2, 3)", "FillPath(EWRectangle(2, 3, 4, 6))"
            }, vRecorder.Calls);
        }

        [Fact]
        public void LoggingCanvasLogsEachCallIndentedByStateAndHandsItOn()
        {
            var vRecorder = new RecordingCanvas();
            var vCanvas = new LoggingCanvas(vRecorder) { IndentForState = true };
            var vOut = new StringWriter();
            // Console.Out is swapped for a StringWriter and put back in finally, so a failing call
            // cannot leave the console redirected for later tests.
            TextWriter vOld = Console.Out;
            Console.SetOut(vOut);
            try
            {
                vCanvas.SaveState();
                vCanvas.DrawLine(1, 2, 3, 4);
                vCanvas.RestoreState();
                // A property set is logged as "Alpha = 0.5" but recorded as "Alpha(0.5)".
                vCanvas.Alpha = 0.5f;
            }
            finally
            {
                Console.SetOut(vOld);
            }

            Assert.Equal(new[] { "SaveState()", "DrawLine(1, 2, 3, 4)", "RestoreState()", "Alpha(0.5)" }, vRecorder.Calls);
            // Line endings are made uniform so the comparison does not depend on the platform.
            Assert.Equal("SaveState()\n  DrawLine(1, 2, 3, 4)\nRestoreState()\nAlpha = 0.5\n", vOut.ToString().Replace("\r\n", "\n"));
        }
    }
}
