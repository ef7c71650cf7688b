/*
 * Flattens a list of cards into one record per card, joins the records, and wraps them as the data
 * of a Bag with command 0x50 and the configured mode; ToBytes gives the frame to send.
 */
using System;
using System.Collections.Generic;
using EvsaRa;
using QW_TCP_App.Models;

namespace QW_TCP_App.util
{
    /// <summary>
    /// 生成添加卡的指令
    /// </summary>
    public class CardService
    {
        /// <summary>
        /// Callers may change this before AddCard, as the tests do with 0xA3.
        /// </summary>
        public byte mode = 0xA1;

        //每张卡13字节: 标志位, 卡号(4), 开始时间 yy MM dd HH, 结束时间 yy MM dd HH
        public byte[] AddCard(List<Card> cards)
        {
            var data = new List<byte>();
            foreach (Card card in cards)
            {
                data.Add(card.isValid);
                for (int i = 0; i < 8; i += 2)
                {
                    // Reads the card number as four hex pairs, so "0A1B2C3D" gives 0A 1B 2C 3D. A
                    // string shorter than eight characters makes Substring throw, and characters
                    // past the eighth are ignored.
                    data.Add(Convert.ToByte(card.CardNO.Substring(i, 2), 16));
                }
                data.AddRange(toBcd(card.BeginTime));
                data.AddRange(toBcd(card.EndTime));
            }
            Bag bag = new Bag();
            bag.mode = mode;
            bag.cmd = 0x50;
            bag.data = data.ToArray();
            return bag.ToBytes();
        }

        //十进制数字按十六进制读, 得到BCD码, 如23时为0x23
        private byte[] toBcd(DateTime time)
        {
            return new byte[]
            {
                Convert.ToByte(time.ToString("yy"), 16),
                Convert.ToByte(time.Month.ToString(), 16),
                Convert.ToByte(time.Day.ToString(), 16),
                Convert.ToByte(time.Hour.ToString(), 16)
            };
        }
    }
}
