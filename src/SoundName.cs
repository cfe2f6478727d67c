/// <summary>
/// The sounds the scripts play, in the order of ProjectManager.sounds.
/// </summary>
public enum SoundName
{
    mainmenu, selection, gameplay, buttonpress, dragdrop, cotton, spray, bandage, skin_cut,
    baby_crying, its_a_boy, its_a_girl, carstart, carrun, carbreak
}
