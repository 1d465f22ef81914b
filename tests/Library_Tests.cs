using System.Globalization;
using System.Linq;
using UnityEngine;
using Enum;
using Xunit;

/// ***********************************************
///
/// FILE NAME   : Library_Tests.cs
///
/// <summary>
/// One test a job of the Library screen, in the scene that the start builds
/// </summary>
///
/// ************************************************
public class Library_Tests
{
    static Library_Ctrl Open()
    {
        Library_Ctrl c = Program.Build_Scene();
        c.Req_Activate_Ctrl();
        return c;
    }

    static bool[] Shown( params object[] arrObject )
    {
        // Any argument that is neither a GameObject nor a Component throws at the cast.
        return arrObject.Select( o => ( o as GameObject ?? ( (Component)o ).gameObject ).activeSelf ).ToArray();
    }

    static int Slots( GameObject objGrid, int iRow )
    {
        // Index iRow + 1 skips the grid's first child, which is the template row that Build_Scene
        // adds before Initialize runs.
        Transform row = objGrid.transform.GetChild( iRow + 1 );
        return Enumerable.Range( 0, row.childCount ).Count( i => row.GetChild( i ).gameObject.activeSelf );
    }

    static void Assert_Tab( Library_Ctrl c, params bool[] arrShown )
    {
        // The same flags are checked twice, so each tab's scroll and its selection texture must
        // both match.
        Assert.Equal( arrShown, Shown( c.m_Lib_Sword_Scroll, c.m_Lib_Jewel_Scroll, c.m_Lib_Monster_Scroll ) );
        Assert.Equal( arrShown, Shown( c.m_texSword_Sel, c.m_texJewel_Sel, c.m_texMonster_Sel ) );
    }

    [Fact]
    public void Initialize_Fills_Grids_And_Labels_And_Hides()
    {
        Library_Ctrl c = Program.Build_Scene();
        // These counts include the template row in each grid.
        Assert.Equal( new[] { 5, 6, 4 }, new[] { c.m_Lib_Sword_Scroll_Grid, c.m_Lib_Jewel_Scroll_Grid, c.m_Lib_Monster_Scroll_Grid }.Select( o => o.transform.childCount ) );
        Assert.Equal( new[] { "Sword", "Jewel", "Monster" }, new[] { c.m_lbBtnSword.text, c.m_lbBtnJewel.text, c.m_lbBtnMonster.text } );
        // Before Open, both the Library root and the Sword template row are inactive.
        Assert.DoesNotContain( true, Shown( c, c.m_Lib_Sword_ScrollItem ) );

        // Rows keep the template's height
        Library_ScrollItem[] arrTemplate = { c.m_Lib_Sword_ScrollItem, c.m_Lib_Jewel_ScrollItem, c.m_Lib_Monster_ScrollItem };
        foreach( Library_ScrollItem item in arrTemplate ) item.transform.localPosition = new Vector3( 0, -60, 0 );
        // Initialize runs a second time on the same scene, after the templates have been moved.
        c.Initialize();
        Assert.All( arrTemplate, item => Assert.Equal( -60, item.transform.parent.GetChild( item.transform.parent.childCount - 1 ).localPosition.y ) );
    }

    [Fact]
    public void Open_Shows_Sword_Tab_Reset_And_Unlocked()
    {
        // This is set before Open so that Req_Activate_Ctrl reads it. With three slots a row and 5
        // unlocks, row 0 shows entries 0 to 2 (3 slots), row 1 shows entries 3 and 4 (2 slots),
        // and row 2 shows none.
        PlayerPrefs.SetInt( "LIB_SWORD", 5 );
        Library_Ctrl c = Open();
        Assert.True( c.gameObject.activeSelf );
        Assert_Tab( c, true, false, false );
        Assert.DoesNotContain( true, Shown( c.m_lbLevel, c.m_btnInven_Sword, c.m_btnInven_Jewel, c.m_btnInven_Monster ) );
        // Opening puts every view at (0, 350, 0) whatever tab was shown.
        Assert.All( new[] { c.m_Lib_Sword_Scroll_View, c.m_Lib_Jewel_Scroll_View, c.m_Lib_Monster_Scroll_View }, o => Assert.Equal( new Vector3( 0, 350, 0 ), o.transform.localPosition ) );
        Assert.Equal( new[] { 3, 2, 0 }, new[] { 0, 1, 2 }.Select( iRow => Slots( c.m_Lib_Sword_Scroll_Grid, iRow ) ) );
    }

    [Fact]
    public void Close_Hides()
    {
        Library_Ctrl c = Open();
        c.Req_Deactivate_Ctrl();
        Assert.False( c.gameObject.activeSelf );
    }

    [Fact]
    public void Tab_Switch_Shows_Only_That_Tab()
    {
        Library_Ctrl c = Open();
        c.Evt_Activate_Jewel();
        Assert_Tab( c, false, true, false );
        c.Evt_Activate_Monster();
        Assert_Tab( c, false, false, true );
    }

    [Fact]
    public void Entry_Detail_Hides_Grids_And_Opens_Object_View()
    {
        Library_Ctrl c = Open();
        c.Evt_Activate_InvenObject( "Texture/Monster", "Dragon", LIBRARY.MONSTER );
        Assert.DoesNotContain( true, Shown( c.m_Lib_Sword_Scroll, c.m_Lib_Jewel_Scroll, c.m_Lib_Monster_Scroll ) );
        Assert.Equal( "Dragon", c.m_lbMonsterName.text );
        Assert.Equal( new[] { false, false, true, true }, Shown( c.m_btnInven_Sword, c.m_btnInven_Jewel, c.m_btnInven_Monster, c.m_cObjectView_Ctrl ) );
        Assert.Equal( "Monster", c.m_cObjectView_Ctrl.m_texObject.mainTexture.name );
    }

    [Fact]
    public void Sword_Stats_Fill_Labels()
    {
        // This makes the "12.50%" text independent of the machine's culture; the setting stays for
        // the rest of the thread.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Library_Ctrl c = Open();
        c.Req_Set_SwordInfo( 7, 120, 35.5f, 150, 12.5f );
        Assert.True( c.m_lbLevel.gameObject.activeSelf );
        // 12.5 appears with two decimals, and the attack text has two line breaks where the
        // critical texts have one.
        Assert.Equal( new[] { "Lv.7", "Attack\n\n120", "Critical Damage\n150", "Critical Rate\n12.50%" }, new[] { c.m_lbLevel.text, c.m_lbSwordAttack.text, c.m_lbSwordCriticalDmg.text, c.m_lbSwordCriticalRate.text } );
    }

    [Fact]
    public void Jewel_Info_Fills_Labels()
    {
        Library_Ctrl c = Open();
        c.Req_Set_JewelInfo( 3, "Damage 45" );
        Assert.True( c.m_lbLevel.gameObject.activeSelf );
        Assert.Equal( new[] { "Lv.3", "Damage 45" }, new[] { c.m_lbLevel.text, c.m_lbJewelInfo.text } );
    }

    [Fact]
    public void Back_Closes_Detail_And_Plays_Button_Sound()
    {
        Library_Ctrl c = Open();
        c.Evt_Activate_InvenObject( "Texture/Jewel", "Ruby", LIBRARY.JEWEL );
        c.Req_Set_JewelInfo( 3, "Damage 45" );
        c.Evt_Btn_Inven_Jewel();
        Assert.Equal( new[] { false, false, false, true }, Shown( c.m_lbLevel, c.m_btnInven_Jewel, c.m_cObjectView_Ctrl, c.m_Lib_Jewel_Scroll ) );
        AudioSource audioSource = Sound_Manager.instance.m_AudioSource;
        Assert.True( audioSource.isPlaying && audioSource.clip.name == "BUTTON" );
    }

    [Fact]
    public void Unlocks_Gained_While_Closed_Show_At_Next_Open()
    {
        // This is reset first because PlayerPrefs is shared across tests; at the first Open no
        // Monster slot is shown.
        PlayerPrefs.SetInt( "LIB_MONSTER", 0 );
        Library_Ctrl c = Open();
        c.Req_Deactivate_Ctrl();
        PlayerPrefs.SetInt( "LIB_MONSTER", 4 );
        c.Req_Activate_Ctrl();
        // With three slots a row, 4 unlocks cover entries 0 to 3, so row 1 (entries 3 to 5) shows
        // one slot. That count is only picked up because Req_Activate_Ctrl runs again.
        Assert.Equal( 1, Slots( c.m_Lib_Monster_Scroll_Grid, 1 ) );
    }

    [Fact]
    public void Unknown_Kind_Sets_No_Name_Or_Button_But_Opens_Object_View()
    {
        Library_Ctrl c = Open();
        // 5 matches no LIBRARY member, but C# allows the cast.
        c.Evt_Activate_InvenObject( "Texture/Sword", "Nobody", (LIBRARY)5 );
        Assert.DoesNotContain( "Nobody", new[] { c.m_lbSwordName.text, c.m_lbJewelName.text, c.m_lbMonsterName.text } );
        Assert.Equal( new[] { false, false, false, true }, Shown( c.m_btnInven_Sword, c.m_btnInven_Jewel, c.m_btnInven_Monster, c.m_cObjectView_Ctrl ) );
    }
}
