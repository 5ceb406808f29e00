/*
 * Keeps the arm's retract position as an index into two parallel lists, one of picture resource
 * paths and one of angle labels, and shows the chosen entry in the configuration page's image and
 * label. The up/down handler moves the index one step per click and enables or disables the
 * buttons at either end. SetActiveImage instead jumps straight to the entry for a measured angle
 * rounded to tens (to fives below 7.5). The getters all read the same index, and GetRealActiveAngleValue turns it back
 * into a number of degrees. All of them rely on InitRetract, run by the constructor, having filled
 * both lists with twelve entries in matching order.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using System.Windows.Controls.Primitives;

namespace Velribex.GUI.Jaco.Tabs.TabConfigurations.RetractPosition
{
    public class CSimpleRetractPositionManager
    {
        /// <summary>
        /// Highest valid index into the two lists, not their length: twelve entries are added, so
        /// indices run from 0 to 11, and 11 is the 90 degree entry.
        /// </summary>
        private const int NB_RETRACT_IMAGES = 11;

        //Retract
        private List<string> m_RetractImagePath;
        /// <summary>
        /// Angle labels in the same order as m_RetractImagePath, so one index picks both the
        /// picture and its text.
        /// </summary>
        private List<string> m_RetractImageValue;
        /// <summary>
        /// Current index into both lists, from 0 (-5 degrees) to NB_RETRACT_IMAGES (90 degrees);
        /// every display step and getter reads it.
        /// </summary>
        private int m_RetractActiveImage;

        /// <summary>
        /// Starts at index 0, the -5 degree entry; nothing appears on the page until
        /// UpdateRetractPosition or SetActiveImage is called.
        /// </summary>
        public CSimpleRetractPositionManager()
        {
            m_RetractImagePath = new List<string>();
            m_RetractImageValue = new List<string>();
            m_RetractActiveImage = 0;
            InitRetract();
        }


        /// <summary>
        /// Cette methode permet d'initialiser la liste des images des positions de recuperation du bras.
        /// La methode initialise aussi la liste des valeurs a afficher
        /// </summary>
        private void InitRetract()
        {
            try
            {
                // The lists are created again here, so a second call starts empty instead of
                // appending a second set of twelve entries.
                m_RetractImagePath = new List<string>();
                m_RetractImageValue = new List<string>();
                //On rajoute les images
                m_RetractImagePath.Add("/Velribex.GUI.Jaco;component/Resources/JacoArmRetract1.png");
                m_RetractImagePath.Add("/Velribex.GUI.Jaco;component/Resources/JacoArmRetract2.png");
                m_RetractImagePath.Add("/Velribex.GUI.Jaco;component/Resources/JacoArmRetract3.png");
                m_RetractImagePath.Add("/Velribex.GUI.Jaco;component/Resources/JacoArmRetract4.png");
                m_RetractImagePath.Add("/Velribex.GUI.Jaco;component/Resources/JacoArmRetract5.png");
                m_RetractImagePath.Add("/Velribex.GUI.Jaco;component/Resources/JacoArmRetract6.png");
                m_RetractImagePath.Add("/Velribex.GUI.Jaco;component/Resources/JacoArmRetract7.png");
                m_RetractImagePath.Add("/Velribex.GUI.Jaco;component/Resources/JacoArmRetract8.png");
                m_RetractImagePath.Add("/Velribex.GUI.Jaco;component/Resources/JacoArmRetract9.png");
                m_RetractImagePath.Add("/Velribex.GUI.Jaco;component/Resources/JacoArmRetract10.png");
                m_RetractImagePath.Add("/Velribex.GUI.Jaco;component/Resources/JacoArmRetract11.png");
                m_RetractImagePath.Add("/Velribex.GUI.Jaco;component/Resources/JacoArmRetract12.png");

                //On rajoute les valeurs
                m_RetractImageValue.Add("-5");
                m_RetractImageValue.Add("0");
                m_RetractImageValue.Add("5");
                m_RetractImageValue.Add("10");
                m_RetractImageValue.Add("20");
                m_RetractImageValue.Add("30");
                m_RetractImageValue.Add("40");
                m_RetractImageValue.Add("50");
                m_RetractImageValue.Add("60");
                m_RetractImageValue.Add("70");
                m_RetractImageValue.Add("80");
                m_RetractImageValue.Add("90");
            }
            catch (Exception ex)
            {
                // Errors are reported in a Yes/No box and not rethrown; Yes opens a second box
                // with the text from CUtils.GetCallStackInfos().
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CSimpleRetractPositionManager::InitRetract] - Show callstack ? " + ex, "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
        }

        /// <summary>
        /// Met a jour l'angle de position de recuperation pour le bouton up ou down.
        /// </summary>
        /// <param name="up">indique si le bouton up a ete clique ou le down</param>
        /// <param name="win">reference vers la fenetre qui appelle la methode</param>
        public void UpdateRetractPosition(bool up, CPageConfigurations win)
        {
            try
            {
                // Each click moves one step. From index 10, a click moves to 11 and leaves up
                // enabled; the next click finds 11, keeps it and only disables the up button.
                if (up == true)
                {
                    //~ image suivante
                    //on verifie que l'on est pas en haut du tableau
                    if (m_RetractActiveImage < NB_RETRACT_IMAGES)
                    {
                        m_RetractActiveImage++;
                    }
                    //on desactive le bouton up
                    else
                    {
                        win.buttonRetractUP.IsEnabled = false;
                    }
                    //on reactive le bouton down
                    if (m_RetractActiveImage > 0)
                    {
                        // Any index above 0 has a step below it, so down is enabled again after a
                        // move up.
                        win.buttonRetractDOWN.IsEnabled = true;
                    }

                }
                else
                {
                    //~ image precedente
                    if (m_RetractActiveImage > 0)
                    {
                        // Mirrors the up branch: at index 0 a click leaves the index as it is and
                        // only disables the down button.
                        m_RetractActiveImage--;
                    }
                    //on desactive le bouton down
                    else
                    {
                        win.buttonRetractDOWN.IsEnabled = false;
                    }
                    //on reactive le bouton up
                    if (m_RetractActiveImage < NB_RETRACT_IMAGES)
                    {
                        // Any index below NB_RETRACT_IMAGES has a step above it, so up is enabled
                        // again after a move down.
                        win.buttonRetractUP.IsEnabled = true;
                    }
                }

                //Affichage de la nouvelle image
                BitmapImage bi = new BitmapImage();
                // BitmapImage.UriSource must be in a BeginInit/EndInit block
                bi.BeginInit();
                // Path and label come from the same index, so picture and text always match. The
                // relative pack URI names a resource compiled into the Velribex.GUI.Jaco assembly.
                bi.UriSource = new Uri(m_RetractImagePath[m_RetractActiveImage], UriKind.Relative);
                bi.EndInit();
                // Set the image source.
                win.imageRetract.Source = bi;

                win.labelDegreRetract.Content = m_RetractImageValue[m_RetractActiveImage];
            }
            catch (Exception ex)
            {
                // Same reporting as in InitRetract: the error is shown, not rethrown, and the call
                // stack is shown on Yes.
                MessageBoxResult result = MessageBox.Show("An error occurred ! [CPageConfigurations::UpdateRetractPosition] - Show callstack ? " + ex, "Error Message", MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                if (result == MessageBoxResult.Yes)
                {
                    MessageBox.Show(CUtils.GetCallStackInfos(), "Callstack information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
        }

        /// <summary>
        /// Met a jour l'image actuelle en fonction de l'angle du bras.
        /// </summary>
        /// <param name="angle">Angle du bras par rapport au joint 5</param>
        /// <param name="win">reference vers la fenetre contenant la page des configurations</param>
        public void SetActiveImage(float angle, CPageConfigurations win)
        {
            // Below 7.5 rounds to the nearest multiple of five; otherwise rounds to the nearest
            // multiple of ten, so 34.6 becomes 3.46, rounds to 3 and gives
            // 30 (index 5). Math.Round sends halves to the even integer, so 25 gives 2.5, then 2,
            // then 20, while 35 gives 3.5, then 4, then 40.
            short in_Angle = (short)(angle < 7.5f ? Math.Round(angle / 5.0f) * 5 : Math.Round(angle / 10.0f) * 10);

            // Each case maps a rounded angle to its list index, in the same order as the value
            // list.
            switch (in_Angle)
            {
                case -5:
                    m_RetractActiveImage = 0;
                    break;
                case 0:
                    m_RetractActiveImage = 1;
                    break;
                case 5:
                    m_RetractActiveImage = 2;
                    break;
                case 10:
                    m_RetractActiveImage = 3;
                    break;
                case 20:
                    m_RetractActiveImage = 4;
                    break;
                case 30:
                    m_RetractActiveImage = 5;
                    break;
                case 40:
                    m_RetractActiveImage = 6;
                    break;
                case 50:
                    m_RetractActiveImage = 7;
                    break;
                case 60:
                    m_RetractActiveImage = 8;
                    break;
                case 70:
                    m_RetractActiveImage = 9;
                    break;
                case 80:
                    m_RetractActiveImage = 10;
                    break;
                case 90:
                    m_RetractActiveImage = NB_RETRACT_IMAGES;
                    break;
                default:
                    // Above 90 the top entry is used. Any other unlisted value, such as -20 for a
                    // measured -21, leaves the index as it was.
                    if (in_Angle > 90)
                    {
                        m_RetractActiveImage = NB_RETRACT_IMAGES;
                    }
                    break;
            }

            //Affichage de la nouvelle image
            BitmapImage bi = new BitmapImage();
            // BitmapImage.UriSource must be in a BeginInit/EndInit block
            bi.BeginInit();
            // Shows the entry through the getters, so picture and label again come from the same
            // index.
            bi.UriSource = new Uri(GetActiveImagePath(), UriKind.Relative);
            bi.EndInit();
            // Set the image source.
            win.imageRetract.Source = bi;

            // The button states are left as they were; only UpdateRetractPosition changes them.
            win.labelDegreRetract.Content = GetActiveAngleValue();
        }


        /// <summary>
        /// Retourne le chemin de l'image active.
        /// </summary>
        /// <returns>le chemin de l'image active</returns>
        public string GetActiveImagePath()
        {
            // No bounds check here; the other methods keep the index within 0 to
            // NB_RETRACT_IMAGES, which matches the twelve list entries.
            return m_RetractImagePath[m_RetractActiveImage];
        }

        /// <summary>
        /// Retourne l'angle de l'image active.
        /// </summary>
        /// <returns>l'angle de l'image active</returns>
        public string GetActiveAngleValue()
        {
            // Returns the label text, e.g. "30" for index 5, not a number; GetRealActiveAngleValue
            // gives the numeric angle.
            return m_RetractImageValue[m_RetractActiveImage];
        }


        
        /// <summary>
        /// Retourne le vrai angle de position de recuperation
        /// </summary>
        /// <returns>l'angle de position de recuperation</returns>
        public float GetRealActiveAngleValue()
        {
            // Stays 0 if the index matches no case, which reads the same as the 0 degree entry at
            // index 1.
            float retVal = 0.0f;
            
            // Repeats the value list as numbers: index 4 gives 20.0f and index 11 gives 90.0f.
            switch (m_RetractActiveImage)
            {
                case 0:
                    retVal = -5.0f;
                    break;
                case 1:
                    retVal = 0.0f;
                    break;
                case 2:
                    retVal = 5.0f;
                    break;
                case 3:
                    retVal = 10.0f;
                    break;
                case 4:
                    retVal = 20.0f;
                    break;
                case 5:
                    retVal = 30.0f;
                    break;
                case 6:
                    retVal = 40.0f;
                    break;
                case 7:
                    retVal = 50.0f;
                    break;
                case 8:
                    retVal = 60.0f;
                    break;
                case 9:
                    retVal = 70.0f;
                    break;
                case 10:
                    retVal = 80.0f;
                    break;
                case 11:
                    retVal = 90.0f;
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Exposes the highest index (11), not the count of twelve entries.
        /// </summary>
        public int NbRetractImages
        {
            get
            {
                return NB_RETRACT_IMAGES;
            }
        }

    }
}
