/*
 * Builds and runs a three-tab collection screen for swords, jewels and monsters. Initialize clones
 * one template row per group of three table entries into each tab's grid, keeps every clone in one
 * shared list, then hides the templates, the tab highlights and the controller itself.
 * Req_Activate_Ctrl reopens on the sword tab, springs all three scroll views back to their start
 * and has every stored row refresh its unlock state. Evt_Activate_InvenObject hides the lists and
 * hands an item's image to ObjectView_Ctrl, and the Inven button handlers close that view and
 * bring one list back. Initialize must run before Req_Activate_Ctrl, because the shared list is
 * created there.
 */
using UnityEngine;
using System.Collections.Generic;
using Enum;

/// ***********************************************
///
/// FILE NAME   : Library_Ctrl.cs
///
/// <summary>
/// Library(도감) UI의 항목 정보 생성 및 UI 스크립트 작성
/// </summary>
///
/// ************************************************
public class Library_Ctrl : MonoBehaviour
{
    #region Variables
    /// <summary>
    /// Gets the image path and kind when an item is opened, and is deactivated by each Inven button
    /// handler.
    /// </summary>
    [Header( "Reperence Class" )]
    /// <summary> ObjectView_Ctrl class instance </summary>
    public ObjectView_Ctrl m_cObjectView_Ctrl;

    [Header( "Sword Scroll Object" )]
    /// <summary> Scroll Bar Object </summary>
    public GameObject m_Lib_Sword_Scroll;
    /// <summary>
    /// The View object carries the UIPanel that the reset methods spring. The Grid is the parent of
    /// the cloned rows. The ScrollItem is the template that is cloned once per row.
    /// </summary>
    public GameObject m_Lib_Sword_Scroll_View;
    public GameObject m_Lib_Sword_Scroll_Grid;
    public Library_ScrollItem m_Lib_Sword_ScrollItem;

    [Header( "Jewel Scroll Object" )]
    /// <summary> Scroll Bar Object </summary>
    public GameObject m_Lib_Jewel_Scroll;
    public GameObject m_Lib_Jewel_Scroll_View;
    public GameObject m_Lib_Jewel_Scroll_Grid;
    public Library_ScrollItem m_Lib_Jewel_ScrollItem;

    [Header( "Monster Scroll Object" )]
    /// <summary> Scroll Bar Object </summary>
    public GameObject m_Lib_Monster_Scroll;
    public GameObject m_Lib_Monster_Scroll_View;
    public GameObject m_Lib_Monster_Scroll_Grid;
    public Library_ScrollItem m_Lib_Monster_ScrollItem;
    
    [Header( "SWORD GUI Object" )]
    public UITexture m_texSword_Sel;
    /// <summary>
    /// Shown only while a sword item is open in the object view. Clicking it closes the view and
    /// brings back the sword list.
    /// </summary>
    public UIButton m_btnInven_Sword;

    public UILabel m_lbSwordName;
    public UILabel m_lbSwordAttack;
    public UILabel m_lbSwordStamina;
    public UILabel m_lbSwordCriticalDmg;
    public UILabel m_lbSwordCriticalRate;
    /// <summary>
    /// One level label shared by sword and jewel details. Activation and every Inven handler hide
    /// it, and only the two Req_Set_*Info methods show it.
    /// </summary>
    public UILabel m_lbLevel;

    [Header( "JEWEL Object" )]
    public UITexture m_texJewel_Sel;
    public UIButton m_btnInven_Jewel;

    public UILabel m_lbJewelName;
    public UILabel m_lbJewelInfo;

    [Header( "MONSTER Object" )]
    public UITexture m_texMonster_Sel;
    public UIButton m_btnInven_Monster;

    public UILabel m_lbMonsterName;

    [Header( "Language Label" )]
    public UILabel m_lbBtnSword;
    public UILabel m_lbBtnJewel;
    public UILabel m_lbBtnMonster;


    /// <summary> Library Item List </summary>
    List<Library_ScrollItem> m_lstLibraryItem;

    #endregion
    #region Basic Methods
    /// <summary>
    /// It is called first.
    /// </summary>
    public void Initialize()
    {
        // Create List
        m_lstLibraryItem = new List<Library_ScrollItem>();

        // Each template is hidden only after its copies exist. Every copy is switched on by
        // itself, so hiding the template does not hide the rows.
        Create_Sword_Scroll();
        m_Lib_Sword_Scroll.SetActive( false );
        m_Lib_Sword_ScrollItem.gameObject.SetActive( false );
        m_texSword_Sel.gameObject.SetActive( false );

        Create_Jewel_Scroll();
        m_Lib_Jewel_Scroll.SetActive( false );
        m_Lib_Jewel_ScrollItem.gameObject.SetActive( false );
        m_texJewel_Sel.gameObject.SetActive( false );

        Create_Monster_Scroll();
        m_Lib_Monster_Scroll.SetActive( false );
        m_Lib_Monster_ScrollItem.gameObject.SetActive( false );
        m_texMonster_Sel.gameObject.SetActive( false );

        // Init_Language is called only here, so the tab button captions are filled once per
        // Initialize.
        Init_Language();

        // The controller starts hidden and stays hidden until Req_Activate_Ctrl.
        this.gameObject.SetActive( false );
    }
    /// <summary>
    /// Initialize language labels
    /// </summary>
    void Init_Language()
    {
        m_lbBtnSword.text = Language_Data.Req_Get_Language_GUI( "ID_LIB_SWORD" );
        m_lbBtnJewel.text = Language_Data.Req_Get_Language_GUI( "ID_LIB_JEWEL" );
        m_lbBtnMonster.text = Language_Data.Req_Get_Language_GUI( "ID_LIB_MONSTER" );
    }

    #endregion
    #region Property
    /// <summary>
    /// Request Activate Library Ctrl
    /// </summary>
    public void Req_Activate_Ctrl()
    {
        // Initialize
        m_lbLevel.gameObject.SetActive( false );

        // Every activation opens the sword tab with all Inven buttons hidden, whatever was open
        // before.
        m_Lib_Sword_Scroll.SetActive( true );
        m_Lib_Jewel_Scroll.SetActive( false );
        m_Lib_Monster_Scroll.SetActive( false );
        m_texSword_Sel.gameObject.SetActive( true );
        m_texJewel_Sel.gameObject.SetActive( false );
        m_texMonster_Sel.gameObject.SetActive( false );
        m_btnInven_Sword.gameObject.SetActive( false );
        m_btnInven_Jewel.gameObject.SetActive( false );
        m_btnInven_Monster.gameObject.SetActive( false );

        // All three views are reset, not just the visible one, so a tab switched to later also
        // starts from its reset position.
        Reset_Position_Sword_Scroll();
        Reset_Position_Jewel_Scroll();
        Reset_Position_Monster_Scroll();

        // Runs on every opening, so rows are refreshed against the current unlock state each time
        // the screen is shown.
        Update_UnLock_Library();

        this.gameObject.SetActive( true );
    }
    /// <summary>
    /// Request Deactivate Library Ctrl
    /// </summary>
    public void Req_Deactivate_Ctrl()
    {
        // Only the sword list and the controller are hidden here. The other tabs, the object view
        // and the Inven buttons keep their state until the next Req_Activate_Ctrl sets them.
        Deactivate_Ctrl();
    }
    /// <summary>
    /// Request Sword Info
    /// </summary>
    public void Req_Set_SwordInfo( int Level, int Attack, float Stamina, int CriticalDmg, float CriticalRate )
    {
        // The label must be re-shown here because activation and the Inven handlers hide it.
        m_lbLevel.gameObject.SetActive( true );
        m_lbLevel.text = "Lv." + Level;
        // Attack and stamina get a blank line between caption and value, while the critical values
        // get a single line break. For example, CriticalRate 12.5f becomes "12.50%" through the
        // "N2" format.
        m_lbSwordAttack.text     = Language_Data.Req_Get_Language_GUI( "ID_VIEW_ATTACK" ) + "\n\n" + Attack;
        m_lbSwordStamina.text    = Language_Data.Req_Get_Language_GUI( "ID_VIEW_STAMINA" ) + "\n\n" + Stamina;
        m_lbSwordCriticalDmg.text  = Language_Data.Req_Get_Language_GUI( "ID_VIEW_CRITICAL_DMG_2" ) + "\n" + CriticalDmg;
        m_lbSwordCriticalRate.text = Language_Data.Req_Get_Language_GUI( "ID_VIEW_CRITICAL_RATE_2" ) + "\n" + CriticalRate.ToString( "N2" ) + "%";
    }
    /// <summary>
    /// Request Jewel Info
    /// </summary>
    public void Req_Set_JewelInfo( int Level, string strInfo )
    {
        // Uses the same shared level label as the sword details.
        m_lbLevel.gameObject.SetActive( true );
        m_lbLevel.text        = "Lv." + Level;
        m_lbJewelInfo.text   = strInfo;
    }
    #endregion
    #region Event
    /// <summary>
    /// 인벤 버튼 활성화 처리를 한다.
    /// </summary>
    /// <param name="strImagPath"> 객체의 이미지 정보 </param>
    /// <param name="StrName"> 객체의 이름 </param>
    /// <param name="LibKind"> 어떤 종류의 라이브러리 인가에 대한 구분 </param>
    public void Evt_Activate_InvenObject( string strImagPath, string StrName, LIBRARY LibKind )
    {
        // Every list is hidden so that the object view takes the screen.
        m_Lib_Sword_Scroll.SetActive( false );
        m_Lib_Jewel_Scroll.SetActive( false );
        m_Lib_Monster_Scroll.SetActive( false );

        // A LIBRARY value other than these three sets no name and shows no button, but
        // ObjectView_Ctrl is still called.
        switch (LibKind)
        {
            case LIBRARY.SWORD:
                m_lbSwordName.text = StrName;
                m_btnInven_Sword.gameObject.SetActive( true ); 
                break;
            case LIBRARY.JEWEL:
                m_lbJewelName.text = StrName;
                m_btnInven_Jewel.gameObject.SetActive( true );
                break;
            case LIBRARY.MONSTER:
                m_lbMonsterName.text = StrName;
                m_btnInven_Monster.gameObject.SetActive( true ); 
                break;
        }
        
        // The image path and kind are passed on unchanged.
        m_cObjectView_Ctrl.Req_Activate_Ctrl( strImagPath, LibKind );
    }

    /// <summary>
    /// Event Activate Sword
    /// </summary>
    public void Evt_Activate_Sword()
    {
        // A tab switch leaves the Inven buttons and the object view as they are.
        m_Lib_Sword_Scroll.SetActive( true );
        m_Lib_Jewel_Scroll.SetActive( false );
        m_Lib_Monster_Scroll.SetActive( false );
        m_texSword_Sel.gameObject.SetActive( true );
        m_texJewel_Sel.gameObject.SetActive( false );
        m_texMonster_Sel.gameObject.SetActive( false );

        // All three views are reset on every tab switch, as in Req_Activate_Ctrl.
        Reset_Position_Sword_Scroll();
        Reset_Position_Jewel_Scroll();
        Reset_Position_Monster_Scroll();
    }

    /// <summary>
    /// Event Activate Jewel
    /// </summary>
    public void Evt_Activate_Jewel()
    {
        m_Lib_Sword_Scroll.SetActive( false );
        m_Lib_Jewel_Scroll.SetActive( true );
        m_Lib_Monster_Scroll.SetActive( false );
        m_texSword_Sel.gameObject.SetActive( false );
        m_texJewel_Sel.gameObject.SetActive( true );
        m_texMonster_Sel.gameObject.SetActive( false );

        Reset_Position_Sword_Scroll();
        Reset_Position_Jewel_Scroll();
        Reset_Position_Monster_Scroll();
    }

    /// <summary>
    /// Event Activate Monster
    /// </summary>
    public void Evt_Activate_Monster()
    {
        m_Lib_Sword_Scroll.SetActive( false );
        m_Lib_Jewel_Scroll.SetActive( false );
        m_Lib_Monster_Scroll.SetActive( true );
        m_texSword_Sel.gameObject.SetActive( false );
        m_texJewel_Sel.gameObject.SetActive( false );
        m_texMonster_Sel.gameObject.SetActive( true );

        Reset_Position_Sword_Scroll();
        Reset_Position_Jewel_Scroll();
        Reset_Position_Monster_Scroll();
    }
    #endregion
    #region Button Event
    /// <summary>
    /// 인벤 버튼
    /// </summary>
    public void Evt_Btn_Inven_Sword()
    {
        // The level belongs to the item being closed, so it is hidden along with every Inven
        // button.
        m_lbLevel.gameObject.SetActive(false);
        m_btnInven_Sword.gameObject.SetActive( false );
        m_btnInven_Jewel.gameObject.SetActive( false );
        m_btnInven_Monster.gameObject.SetActive( false );
        // The object view is closed before this kind's list is shown again.
        m_cObjectView_Ctrl.Req_Deactivate_Ctrl();
        // Only the sword list comes back. The jewel and monster handlers each restore their own
        // list.
        m_Lib_Sword_Scroll.SetActive( true );

        // Plays the button sound after the UI has switched back.
        Sound_Manager.instance.Req_Play_Sound( SOUND.BUTTON );
    }
    /// <summary>
    /// 인벤 버튼
    /// </summary>
    public void Evt_Btn_Inven_Jewel()
    {
        m_lbLevel.gameObject.SetActive(false);
        m_btnInven_Sword.gameObject.SetActive( false );
        m_btnInven_Jewel.gameObject.SetActive( false );
        m_btnInven_Monster.gameObject.SetActive( false );
        m_cObjectView_Ctrl.Req_Deactivate_Ctrl();
        m_Lib_Jewel_Scroll.SetActive( true );

        Sound_Manager.instance.Req_Play_Sound( SOUND.BUTTON );
    }
    /// <summary>
    /// 인벤 버튼
    /// </summary>
    public void Evt_Btn_Inven_Monster()
    {
        m_lbLevel.gameObject.SetActive(false);
        m_btnInven_Sword.gameObject.SetActive( false );
        m_btnInven_Jewel.gameObject.SetActive( false );
        m_btnInven_Monster.gameObject.SetActive( false );
        m_cObjectView_Ctrl.Req_Deactivate_Ctrl();
        m_Lib_Monster_Scroll.SetActive( true );

        Sound_Manager.instance.Req_Play_Sound( SOUND.BUTTON );
    }
    #endregion
    #region Private Methods
    /// <summary>
    /// Create Library Sword Scroll 
    /// </summary>
    void Create_Sword_Scroll()
    {
        // The grid is switched on before rows are added, and nothing here switches it off.
        m_Lib_Sword_Scroll_Grid.SetActive( true );
        
        // Row count is the entry count divided by three, rounded up. For example, 10 entries give
        // 10/3 = 3 with a remainder of 1, so 4 rows, while 9 entries give 3 rows and 0 entries
        // give none.
        int iItemCount = Table_Data.m_lstSWORD_LEVEL.Count;
        int iCount = iItemCount/ 3;
            
        int iRest = iItemCount % 3;
        if( iRest > 0 ) iCount++;
        for( int iIndex = 0; iIndex < iCount; iIndex++ )
        {
            Library_ScrollItem ScrollItem = Object.Instantiate( m_Lib_Sword_ScrollItem ) as Library_ScrollItem;
            // Receives the kind and the row index, not a table index.
            ScrollItem.Initialize( LIBRARY.SWORD, iIndex );
     
            // Assigning transform.parent keeps the world transform, so local z is then zeroed and
            // local scale set back to 1 to fit the grid.
            ScrollItem.transform.parent = m_Lib_Sword_Scroll_Grid.transform;
            ScrollItem.transform.localPosition = new Vector3( ScrollItem.transform.localPosition.x, ScrollItem.transform.localPosition.y, 0 );
            ScrollItem.transform.localScale = new Vector3( 1, 1, 1 );

            ScrollItem.gameObject.SetActive( true );
            // Rows of all three kinds go into the same list.
            m_lstLibraryItem.Add( ScrollItem );
        }
    }

    /// <summary>
    /// Create Library Jewel Scroll 
    /// </summary>
    void Create_Jewel_Scroll()
    {
        m_Lib_Jewel_Scroll_Grid.SetActive( true );
        // The count is multiplied by 3 and then divided by 3, so the remainder is always 0 and
        // there is one row per jewel damage entry. For example, 5 entries give 15, which gives 5
        // rows.
        int iTotalCount = Table_Data.m_lstJEWEL_Damage.Count * 3;
        int iCount = iTotalCount / 3;
        int iRest   = iTotalCount % 3;
        if( iRest > 0 ) iCount++;
        for( int iIndex = 0; iIndex < iCount; iIndex++ )
        {
            Library_ScrollItem ScrollItem = Object.Instantiate( m_Lib_Jewel_ScrollItem ) as Library_ScrollItem;
            ScrollItem.Initialize( LIBRARY.JEWEL, iIndex );
            

            ScrollItem.transform.parent = m_Lib_Jewel_Scroll_Grid.transform;
            ScrollItem.transform.localPosition = new Vector3( ScrollItem.transform.localPosition.x, ScrollItem.transform.localPosition.y, 0 );
            ScrollItem.transform.localScale = new Vector3( 1, 1, 1 );

            ScrollItem.gameObject.SetActive( true );
            m_lstLibraryItem.Add( ScrollItem );
        }
    }

    /// <summary>
    /// Create Library Monster Scroll 
    /// </summary>
    void Create_Monster_Scroll()
    {
        m_Lib_Monster_Scroll_Grid.SetActive( true );
        // Monster rows follow the same rule as swords, one row per three table entries, rounded
        // up.
        int iItemCount = Table_Data.m_lstMonster.Count;
        int iCount = iItemCount/ 3;
        
        int iRest = iItemCount % 3;
        if( iRest > 0 ) iCount++;
        for( int iIndex = 0; iIndex < iCount; iIndex++ )
        {
            Library_ScrollItem ScrollItem = Object.Instantiate( m_Lib_Monster_ScrollItem ) as Library_ScrollItem;
            ScrollItem.Initialize( LIBRARY.MONSTER, iIndex );
     
            ScrollItem.transform.parent = m_Lib_Monster_Scroll_Grid.transform;
            ScrollItem.transform.localPosition = new Vector3( ScrollItem.transform.localPosition.x, ScrollItem.transform.localPosition.y, 0 );
            ScrollItem.transform.localScale = new Vector3( 1, 1, 1 );

            ScrollItem.gameObject.SetActive( true );
            m_lstLibraryItem.Add( ScrollItem );
        }
    }

    /// <summary>
    /// Reset Position Sword Scroll
    /// </summary>
    private void Reset_Position_Sword_Scroll()
    {
        // Reset
        UIPanel panel = m_Lib_Sword_Scroll_View.GetComponent<UIPanel>();
        // Springs the panel toward (0, 350, 0) with a spring strength of 6.
        SpringPanel.Begin(panel.cachedGameObject, new Vector3(0, 350, 0), 6f);
    }

    /// <summary>
    /// Reset Position Jewel Scroll
    /// </summary>
    private void Reset_Position_Jewel_Scroll()
    {
        // Reset
        UIPanel panel = m_Lib_Jewel_Scroll_View.GetComponent<UIPanel>();
        // Uses the same target and strength as the sword view.
        SpringPanel.Begin(panel.cachedGameObject, new Vector3(0, 350, 0), 6f);
    }

    /// <summary>
    /// Reset Position Monster Scroll
    /// </summary>
    private void Reset_Position_Monster_Scroll()
    {
        // Reset
        UIPanel panel = m_Lib_Monster_Scroll_View.GetComponent<UIPanel>();
        // Uses the same target and strength as the sword view.
        SpringPanel.Begin(panel.cachedGameObject, new Vector3(0, 350, 0), 6f);
    }

    /// <summary>
    /// Deactivate Control
    /// </summary>
    private void Deactivate_Ctrl()
    {
        // Hides the sword list and then the whole controller.
        m_Lib_Sword_Scroll.SetActive( false );
        this.gameObject.SetActive( false );
    }

    /// <summary>
    /// Update UnLock Library Items
    /// </summary>
    void Update_UnLock_Library()
    {
        // Because the list holds rows from every grid, this one loop refreshes all three tabs. If
        // Initialize has not run, the list is null and this loop throws.
        for( int iDex = 0; iDex < m_lstLibraryItem.Count; iDex++ )
        {
            m_lstLibraryItem[ iDex ].Req_UnLock();
        }
    }
    #endregion
}
