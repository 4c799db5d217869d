/*
 * Shows a debug screen: each Update asks the shared ControlReader to read the controller and
 * rebuilds two text blocks, one with the total game time and one listing the reader's fields, and
 * each Draw clears to black and draws both blocks with one SpriteBatch and the Arial font. The
 * strings are set only in refreshStrings, so Update must run at least once before Draw has any
 * text to show.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace Chalked
{
    class DebugStats
    {
        /// <summary>
        /// Keeps the passed ControlReader rather than making one, so the reader's state is shared
        /// with whoever else holds it; the 20 pixel gap between the two text positions leaves room
        /// for the single time line drawn above the controller block.
        /// </summary>
        public DebugStats(ControlReader cRM, ContentManager cM, 
                            GraphicsDevice gD)
        {
            controllerReaderMain = cRM;
            debugSpriteBatch = new SpriteBatch(gD);
            generalFontPOS = new Vector2(38.0f, 48.0f);
            controllerDataPOS = new Vector2(38.0f, 68.0f);

            generalFont = cM.Load<SpriteFont>("Arial");
        }

        //Update:
        public void Update(GameTime gameTime)
        {
            // Reading comes first so that refreshStrings formats the values from this call's read
            // rather than the previous frame's.
            controllerReaderMain.readFullController();
            refreshStrings(gameTime);
        }

        //Draw:
        public void Draw(GraphicsDeviceManager graphics)
        {
            graphics.GraphicsDevice.Clear(Color.Black);

            drawGeneralData();
            drawControllerData();
        }

        //Refresh ALL of the strings to input:
        private void refreshStrings(GameTime gameTime)
        {
            generalString = "GameTime: " + gameTime.TotalGameTime;
            // Leading spaces pad each label out to the length of the longest, buttonShoulderRight,
            // so the colons line up; every entry after the first starts with a newline, giving one
            // field per drawn line.
            controllerData = "          playerIdx: " + controllerReaderMain.playerIdx +
                            "\n         thumbLeftX: " + controllerReaderMain.thumbLeftX +
                            "\n         thumbLeftY: " + controllerReaderMain.thumbLeftY +
                            "\n   thumbLeftPressed: " + controllerReaderMain.thumbLeftPressed +
                            "\n        thumbRightX: " + controllerReaderMain.thumbRightX +
                            "\n        thumbRightY: " + controllerReaderMain.thumbRightY +
                            "\n  thumbRightPressed: " + controllerReaderMain.thumbRightPressed +
                            "\n        buttonStart: " + controllerReaderMain.buttonStart +
                            "\n         buttonBack: " + controllerReaderMain.buttonBack +
                            "\n               dPad: " + controllerReaderMain.dPad +
                            "\n            buttonA: " + controllerReaderMain.buttonA +
                            "\n            buttonB: " + controllerReaderMain.buttonB +
                            "\n            buttonX: " + controllerReaderMain.buttonX +
                            "\n            buttonY: " + controllerReaderMain.buttonY +
                            "\n buttonShoulderLeft: " + controllerReaderMain.buttonShoulderLeft +
                            "\nbuttonShoulderRight: " + controllerReaderMain.buttonShoulderRight +
                            "\n   buttonBumperLeft: " + controllerReaderMain.buttonBumperLeft +
                            "\n  buttonBumperRight: " + controllerReaderMain.buttonBumperRight +
                            "\n      vibrationLeft: " + controllerReaderMain.vibrationLeft +
                            "\n     vibrationRight: " + controllerReaderMain.vibrationRight;
        }

        //Draws:
        private void drawGeneralData()
        {
            // Each block gets its own Begin and End pair, so either draw method can be called on
            // its own.
            debugSpriteBatch.Begin();
            debugSpriteBatch.DrawString(generalFont, generalString, generalFontPOS, Color.Green);
            debugSpriteBatch.End();
        }
        private void drawControllerData()
        {
            debugSpriteBatch.Begin();
            debugSpriteBatch.DrawString(generalFont, controllerData, controllerDataPOS, Color.LightBlue);
            debugSpriteBatch.End();
        }

        //Instances:
        ControlReader controllerReaderMain;
        SpriteBatch debugSpriteBatch;
        SpriteFont generalFont;

        //Strings to input:
        string generalString;
        Vector2 generalFontPOS;
        string controllerData;
        Vector2 controllerDataPOS;
    }
}
