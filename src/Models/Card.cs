using System;

namespace QW_TCP_App.Models
{
    /// <summary>
    /// 一张卡
    /// </summary>
    public class Card
    {
        //8位十六进制字符卡号
        public string CardNO { get; set; }
        public DateTime BeginTime { get; set; }
        public DateTime EndTime { get; set; }
        //0xF0为有效卡 0x00为无效的删除卡 0xFF为已清除
        public byte isValid { get; set; }
    }
}
