namespace WelleRex
{
    /// <summary>
    /// 설정 화면 왼쪽 메뉴(ConfigBar) 버튼: 오른쪽에 펼침 표시 이미지가 있는 DropDownButton.
    /// MainConfigUI 가 DropDownButton 으로 찾아 아이콘을 바꾼다.
    /// </summary>
    public class ConfigButton : DropDownButton
    {
    }
}
