namespace EmuPSS
{
    /// <summary>
    /// Readers of the string pool under the names the callers use (CommandName, TgControl, DlgTank, DlgFuellingPoints)
    /// </summary>
    internal static class A
    {
        public static string ToString(int id)
        {
            return StringDecoder.Decode(id);
        }

        internal static class c500927c9ef2d8e1f20fe117d2d10c11c
        {
            public static string c2e36a34084948e580db2197aed3c1efc(int id)
            {
                return StringDecoder.Decode(id);
            }
        }
    }

    /// <summary>
    /// Texts of DlgWp, from the string pool
    /// </summary>
    internal static class Constants
    {
        internal static string Text_46169 => StringDecoder.Decode(46169);
        internal static string Text_46430 => StringDecoder.Decode(46430);
        internal static string Text_47079 => StringDecoder.Decode(47079);
        internal static string Text_47092 => StringDecoder.Decode(47092);
        internal static string Text_47150 => StringDecoder.Decode(47150);
        internal static string Text_47286 => StringDecoder.Decode(47286);
        internal static string Text_47347 => StringDecoder.Decode(47347);
        internal static string Text_47621 => StringDecoder.Decode(47621);
        internal static string Text_47642 => StringDecoder.Decode(47642);
        internal static string Text_47667 => StringDecoder.Decode(47667);
        internal static string Text_47680 => StringDecoder.Decode(47680);
        internal static string Text_47689 => StringDecoder.Decode(47689);
        internal static string Text_47700 => StringDecoder.Decode(47700);
        internal static string Text_47719 => StringDecoder.Decode(47719);
        internal static string Text_47748 => StringDecoder.Decode(47748);
        internal static string Text_47765 => StringDecoder.Decode(47765);
        internal static string Text_47796 => StringDecoder.Decode(47796);
        internal static string Text_47835 => StringDecoder.Decode(47835);
        internal static string Text_47852 => StringDecoder.Decode(47852);
        internal static string Text_47883 => StringDecoder.Decode(47883);
        internal static string Text_47922 => StringDecoder.Decode(47922);
        internal static string Text_47945 => StringDecoder.Decode(47945);
        internal static string Text_47994 => StringDecoder.Decode(47994);
        internal static string Text_48017 => StringDecoder.Decode(48017);
        internal static string Text_48032 => StringDecoder.Decode(48032);
        internal static string Text_48055 => StringDecoder.Decode(48055);
        internal static string Text_48074 => StringDecoder.Decode(48074);
        internal static string Text_48087 => StringDecoder.Decode(48087);
        internal static string Text_48098 => StringDecoder.Decode(48098);
        internal static string Text_48432 => StringDecoder.Decode(48432);
        internal static string Text_48813 => StringDecoder.Decode(48813);
        internal static string Text_48892 => StringDecoder.Decode(48892);
        internal static string Text_49056 => StringDecoder.Decode(49056);
        internal static string Text_49073 => StringDecoder.Decode(49073);
        internal static string Text_49122 => StringDecoder.Decode(49122);
        internal static string Text_49137 => StringDecoder.Decode(49137);
        internal static string Text_49156 => StringDecoder.Decode(49156);
        internal static string Text_49169 => StringDecoder.Decode(49169);
        internal static string Text_49210 => StringDecoder.Decode(49210);
        internal static string Text_49219 => StringDecoder.Decode(49219);
        internal static string Text_49260 => StringDecoder.Decode(49260);
        internal static string Text_49269 => StringDecoder.Decode(49269);
        internal static string Text_49288 => StringDecoder.Decode(49288);
        internal static string Text_49295 => StringDecoder.Decode(49295);
        internal static string Text_49326 => StringDecoder.Decode(49326);
        internal static string Text_49333 => StringDecoder.Decode(49333);
        internal static string Text_49342 => StringDecoder.Decode(49342);
        internal static string Text_49349 => StringDecoder.Decode(49349);
        internal static string Text_49386 => StringDecoder.Decode(49386);
        internal static string Text_49393 => StringDecoder.Decode(49393);
        internal static string Text_49408 => StringDecoder.Decode(49408);
        internal static string Text_49415 => StringDecoder.Decode(49415);
        internal static string Text_49424 => StringDecoder.Decode(49424);
        internal static string Text_49449 => StringDecoder.Decode(49449);
        internal static string Text_49472 => StringDecoder.Decode(49472);
        internal static string Text_49493 => StringDecoder.Decode(49493);
        internal static string Text_49522 => StringDecoder.Decode(49522);
        internal static string Text_49543 => StringDecoder.Decode(49543);
        internal static string Text_49566 => StringDecoder.Decode(49566);
        internal static string Text_49583 => StringDecoder.Decode(49583);
        internal static string Text_49610 => StringDecoder.Decode(49610);
        internal static string Text_49623 => StringDecoder.Decode(49623);
        internal static string Text_49662 => StringDecoder.Decode(49662);
        internal static string Text_49681 => StringDecoder.Decode(49681);
        internal static string Text_49698 => StringDecoder.Decode(49698);
        internal static string Text_49725 => StringDecoder.Decode(49725);
        internal static string Text_49738 => StringDecoder.Decode(49738);
        internal static string Text_49765 => StringDecoder.Decode(49765);
        internal static string Text_49798 => StringDecoder.Decode(49798);
        internal static string Text_49811 => StringDecoder.Decode(49811);
        internal static string Text_49836 => StringDecoder.Decode(49836);
        internal static string Text_49849 => StringDecoder.Decode(49849);
        internal static string Text_49874 => StringDecoder.Decode(49874);
        internal static string Text_49887 => StringDecoder.Decode(49887);
        internal static string Text_49922 => StringDecoder.Decode(49922);
        internal static string Text_49935 => StringDecoder.Decode(49935);
        internal static string Text_49960 => StringDecoder.Decode(49960);
        internal static string Text_49993 => StringDecoder.Decode(49993);
        internal static string Text_50018 => StringDecoder.Decode(50018);
        internal static string Text_50039 => StringDecoder.Decode(50039);
        internal static string Text_50052 => StringDecoder.Decode(50052);
        internal static string Text_50083 => StringDecoder.Decode(50083);
        internal static string Text_50104 => StringDecoder.Decode(50104);
        internal static string Text_50115 => StringDecoder.Decode(50115);
        internal static string Text_50136 => StringDecoder.Decode(50136);
    }

    /// <summary>
    /// Texts of DlgTanks
    /// </summary>
    internal static class Language
    {
        internal const string MsgRemoveTank = "確定要刪除儲罐 {0} 嗎？";
        internal const string CapDeleteTank = "刪除儲罐";
        internal const string MsgSelectTank = "新儲罐編號";
    }

    /// <summary>
    /// Texts of DlgPriceGroups
    /// </summary>
    internal static class Localization
    {
        internal const string DlgPriceGroups_Res006 = "Group {0}";
        internal const string DlgPriceGroups_Res007 = "Delete the selected price group?";
        internal const string DlgPriceGroups_Res008 = "Delete price group";
        internal const string DlgPriceGroups_Res010 = "New price group";
        internal const string DlgPriceGroups_Res011 = "All changes will be lost. Close anyway?";
        internal const string DlgPriceGroups_Res012 = "Discard all changes";
    }
}
