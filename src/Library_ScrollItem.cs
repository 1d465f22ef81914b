using UnityEngine;
using Enum;

/// ***********************************************
///
/// FILE NAME   : Library_ScrollItem.cs
///
/// <summary>
/// One row of a Library grid; each child is one entry's slot
/// </summary>
///
/// ************************************************
public class Library_ScrollItem : MonoBehaviour
{
    LIBRARY m_eLibKind;
    int m_iRow;

    /// <summary>
    /// Initialize the row's kind and number
    /// </summary>
    public void Initialize( LIBRARY LibKind, int iRow )
    {
        m_eLibKind = LibKind;
        m_iRow = iRow;
    }
    /// <summary>
    /// Request UnLock: a slot is shown when its entry is below the saved unlock count of the kind
    /// </summary>
    public void Req_UnLock()
    {
        int iUnLockCount = PlayerPrefs.GetInt( "LIB_" + m_eLibKind );
        int iSlotCount = this.transform.childCount;
        for( int iSlot = 0; iSlot < iSlotCount; iSlot++ )
        {
            this.transform.GetChild( iSlot ).gameObject.SetActive( m_iRow * iSlotCount + iSlot < iUnLockCount );
        }
    }
}
