/*
 * Holds an ordered list of arm positions and shows it as text rows on the configuration page.
 * CComplexRetractPositionManager owns the list, which SetRetracPositionList fills. UpdateList
 * rebuilds the page's list box from it, using CUserPosFormattedData for each row's six joint
 * angles, then writes the row count to a label.
 */
using System;
using System.Collections.Generic;

using Velribex.DLL.Data.Jaco.Config;


namespace Velribex.GUI.Jaco.Tabs.TabConfigurations.RetractPosition
{
  public static class CUserPosFormattedData
  {
    /// <summary>
    /// Needs at least six entries in AnglesJoints.Angle, or indexing throws. Each angle uses the
    /// current culture's fixed-point format, so 12.5 becomes "(12.50°)" where that culture uses two
    /// decimals.
    /// </summary>
    public static string FormatCUserPosition(CUserPosition pos)
    {
      string tempFormattedString = "(" + pos.AnglesJoints.Angle[0].ToString("F") + "°)";

      tempFormattedString += " (" + pos.AnglesJoints.Angle[1].ToString("F") + "°)";

      tempFormattedString += " (" + pos.AnglesJoints.Angle[2].ToString("F") + "°)";

      tempFormattedString += " (" + pos.AnglesJoints.Angle[3].ToString("F") + "°)";

      tempFormattedString += " (" + pos.AnglesJoints.Angle[4].ToString("F") + "°)";

      tempFormattedString += " (" + pos.AnglesJoints.Angle[5].ToString("F") + "°)";

      return tempFormattedString;
    }
  }

  public class CComplexRetractPositionManager
  {
    // Complex retract
    List<CUserPosition> m_RetractPositions;
    public CComplexRetractPositionManager()
    {
      // Default cap of 20; nothing in this class checks it when positions are added.
      m_MaxPosition = CClientConfigurations.RETRACT_POSITION_QUANTITY;
      m_RetractPositions = new List<CUserPosition>();
    }

    int m_MaxPosition;
    public int MaxPosition
    {
      get
      {
        return m_MaxPosition;
      }
      set
      {
        m_MaxPosition = value;
      }
    }
    int m_NbActivePosition;
    public int NbActivePosition
    {
      get
      {
        // Recomputed on every read, so it follows the list's real count rather than the nbPosition
        // last passed in.
        m_NbActivePosition = RetractPositions.Count;
        return m_NbActivePosition;
      }
    }

    public List<CUserPosition> RetractPositions
    {
      get
      {
        return m_RetractPositions;
      }
    }

    /// <summary>
    /// Appends the first nbPosition entries without clearing earlier ones; an nbPosition above
    /// list.Count throws.
    /// </summary>
    public void SetRetracPositionList(List<CUserPosition> list, int nbPosition)
    {
      m_NbActivePosition = nbPosition;
      for (int i = 0; i < m_NbActivePosition; i++)
      {
        m_RetractPositions.Add(list[i]);
      }
    }

    public void UpdateList(CPageConfigurations win)
    {
      win.listBoxAdvanceRetractPositions.Items.Clear();
      Int32 positionIndex = 0;
      foreach (CUserPosition item in m_RetractPositions)
      {
        // Index 0 always gets the Retract label, so a one-entry list shows no Ready row.
        if (positionIndex == 0)
        {
          win.listBoxAdvanceRetractPositions.Items.Add("Retract pos : " + positionIndex + "  " + CUserPosFormattedData.FormatCUserPosition(item));
        }
        else if (positionIndex != 0 && positionIndex == (m_RetractPositions.Count - 1))
        {
          // Two-digit indexes get one space less, so "pos : 3  (" and "pos : 12 (" have equal
          // width and the angle columns line up.
          if (positionIndex < 10)
            win.listBoxAdvanceRetractPositions.Items.Add("Ready  pos : " + positionIndex + "  " + CUserPosFormattedData.FormatCUserPosition(item));
          else
            win.listBoxAdvanceRetractPositions.Items.Add("Ready  pos : " + positionIndex + " " + CUserPosFormattedData.FormatCUserPosition(item));
        }
        else
        {
          if (positionIndex < 10)
            win.listBoxAdvanceRetractPositions.Items.Add("           pos : " + positionIndex + "  " + CUserPosFormattedData.FormatCUserPosition(item));
          else
            win.listBoxAdvanceRetractPositions.Items.Add("           pos : " + positionIndex + " " + CUserPosFormattedData.FormatCUserPosition(item));
        }

        positionIndex++;
      }
      // One row is added per position, so this shows the list's count.
      win.labelAdvancePositionCountValue.Content = win.listBoxAdvanceRetractPositions.Items.Count.ToString();
    }
  }
}
