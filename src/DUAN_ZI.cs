/*
 * Stores two fixed pools of short joke and promotional lines for the game as public static string
 * arrays on a static class, one in Chinese and one in English. The class does no selection or
 * formatting of its own. A caller picks a pool and an index and reads the string directly. Both
 * arrays are built once by the static initializer, when the type is first touched. One Chinese
 * entry is built from the saved best score at that moment instead of being a plain literal, so its
 * text depends on when the class is first used.
 */
using UnityEngine;

/// <summary>
/// Being static, the class cannot be instantiated and holds no per-object state, so its two fields
/// are shared by the whole process. The arrays are neither readonly nor copied on access. Any code
/// can reassign a field or overwrite an element, and every later reader sees that change. The
/// runtime initializes the fields once, in textual order with chinesedz first, no later than the
/// first access to either field.
/// </summary>
public static class DUAN_ZI
{
	/// <summary>
	/// Chinese pool, with 46 entries at indices 0 to 45. Its length differs from englishdz, so an
	/// index must be bounded by the Length of the array it is used on and not reused across both
	/// pools. The entry at index 18 concatenates Archive.BestScore into the middle of the sentence.
	/// That concatenation runs only during static initialization, so the number is frozen. If
	/// BestScore is 120 when the class is first accessed, that entry keeps showing 120 even after a
	/// run scoring 300, unless some code rewrites the element.
	/// </summary>
	public static string[] chinesedz = {
											"手残志坚，为国搬砖！",
											"这个游戏能拯救你的手残",
											"我打过的砖块连起来都能绕地球三圈",
                                            "玩了《暴走砖块》，从此再没有抢不到的红包！",
                                            "玩了《暴走砖块》，每次的前戏都变成了高潮.",
                                            "你玩得这么好，必是单身狗无疑！",
											"游戏就是有欢笑也有泪水，有些人负责欢笑，有些人负责泪水",
                                            "“这个游戏一点都不好玩，我只玩了256遍” -- 小学生",
                                            "“这块砖我可以玩一年” -- 小学生  ",
                                            "据说有600万助攻的游戏，反正我是信了",
                                            "“可惜，虎牢关前比的不是打砖块。” -- 布.杰克苏.吕",
                                            "“天将降大任于斯人也，必先苦其心智，令其搬砖。” -- 亚历山大.孟子",
                                            "“吾日三省：手速不犀利乎？眼神不敏锐乎？分数不王道乎？” -- 《论语 金手指篇》",
                                            "“有朋自远方来，不亦搬砖呼？” -- 《论语 金手指篇》",
                                            "有闲者云: 道高一尺，砖高一丈。",
                                            "“丞相！死前再让我撸一回BrickRage吧！” -- 马谡",
                                            "“洒家不小心把那手机都捏碎了。” -- 武松",    
                                            "“不到300分的，安敢在此饶舌？” -- 诸葛亮",
	                                        "“你们啊，打个"+Archive.BestScore+"分就高兴地不得了， too simple！”--膜法师",
                                            "“打够1000分，就能搞个大新闻啦！” -- 膜法师",       
                                            "“据说到达500分就可以解锁我的滑板鞋” -- 约瑟夫",       
                                            "“哎呦，这游戏不错噢” -- 邹洁伦",
                                            "渣渣，渣渣！",
                                            "“再不上300分，大清药丸！” -- 雍正",
                                            "骚年，还不速来一发？",
                                            "大丈夫萌大奶骚年，来一发?",
                                            "这把砖块打的不错，我给十分！满分一百分！",
                                            "break the birck，save the world！",
                                            "老夫搬砖五十余载，从未见过少侠这般身手",
                                            "听说在地铁上玩这个游戏就会有人来搭讪",
                                            "暴走砖块哪家强？",
                                            "看到那些高分，膝盖不知不觉就软了呢",
                                            "“我不知道第三次世界大战会用什么武器打，但第四次世界大战会用砖” ——爱因斯坦",
                                            "再打最后一盘，打完我就去写作业",
                                            "跟着我左手右手一发Brick，右手左手慢动作重播",
                                            "自从打了砖块，腰不酸了，腿不痛了，就是脏话有点多了，麻蛋！",
                                            "磨擦摩擦，摩擦擦擦擦擦...",
                                            "那就是我的砖块，时尚时尚最时尚！",
                                            "要不是我拇指中了一箭，如今也是世界第一了呢",
                                            "“这个游戏很影响我的工作状态” -- 夹藤鹰",
                                            "“情来得快去的也快，只有撸砖块是永恒的” -- 加肥猫",
                                            "一提到《暴走砖块》的分数，大家就不是那么亲热了",
                                            "有些人努力了一辈子，就是从100分打到了101分",
                                            "姐夫，不要这样！这分数姐知道了怎么办！",
                                            "“工欲善其事，必先打砖块”  -- 前汉书",
                                            "我手指秃了，也变强了。"
	};

    /// <summary>
    /// English pool, with 54 entries at indices 0 to 53. All of them are plain literals with no
    /// values spliced in, so unlike the Chinese pool their text does not depend on when
    /// initialization happens. Some entries contain non-ASCII punctuation such as ’ and …, and
    /// whatever renders them must handle those characters. A random pick such as Random.Range(0,
    /// englishdz.Length) reaches every entry, because Unity's integer Random.Range excludes its
    /// upper bound.
    /// </summary>
    public static string[] englishdz = { 
                                            "Can you crush my score on Brick Rage?  Go ahead, make my day.",
                                            "Are you fast enough to crush my score on Brick Rage? If only you had my skill….",
                                            "Are you ready to join me in the fast lane?  Brick Rage.",
                                            "Can you defeat Brick Rage or will it defeat you?  I’m betting on the second :)",
                                            "You have to be fast to crush the wall.  Brick Rage",
                                            "Fast Play for Fast People. Brick Rage",
                                            "Once upon a time, there was a wall, bricks, and one very fast gamer.  Brick Rage",
                                            "You’re not a gamer until you’ve played Brick Rage.",
                                            "Gamers know the Rage – Brick Rage!",
                                            "THROW the &*!# BRICK!  Brick Rage",
                                            "The wall’s coming! The wall’s coming!  The wall…. SPLAT!",
                                            "The early bird may catch the worm, but he’s too slow for BRICK RAGE!",
                                            "Play Brick Rage (Slow people need not try)",
                                            "Pink may be for anyone, but Bricks are for girls who kick a** – Brick Rage!",
                                            "Crush thine enemy – if you can!  Brick Rage",
                                            "Fast isn’t for everyone.  Brick Rage",
                                            "Brick Rage – for insanely addicted gamers",
                                            "Every Gamer for him or herself!  Brick Rage",
                                            "You may be fast, but I’m faster. Brick Rage",
                                            "Stop the Insanity!  Brick Rage",
                                            "Are you a scared of a little wall?  Prove it.  Brick Rage",
                                            "Throw it!  Throw it Fast … before the wall crushes you.  Brick Rage",
                                            "You can go back to work… I’ll be playing Brick Rage.",
                                            "Who said rage isn’t good? A non-gamer, that’s who! Brick Rage",
                                            "Block Ramp. Paved Craze…. BRICK RAGE, you dingbat!",
                                            "Fast.  Addictive.  And totally Legal!  Brick Rage",
                                            "Bricks hurt.  Find out how much.  Brick Rage",
                                            "Why dodge a ball when you can throw a brick? Brick Rage",
                                            "If you haven’t played Brick Rage, then you don’t know what you’re missing.  We do.",
                                            "Not all addictions are bad.  Brick Rage",
                                            "Think fast.  Throw faster.  Brick Rage",
                                            "Catch me if you can.  I’m busting through the walls on Brick Rage!",
                                            "WARNING:  Addictive Game! (Brick Rage)",
                                            "Brick Rage isn’t for wimps.  Play… if you dare.",
                                            "Not all nightmares come when you’re sleeping.  Brick Rage",
                                            "Are you sure you’re ready for Brick Rage?",
                                            "Bring it.  Brick Rage – not for the weak or faint of heart",
                                            "Some games are only as good as their players.  Brick Rage is better.",
                                            "You think you can beat my score on Brick Rage?  You’re funny!",
                                            "School is hard.  Brick Rage is impossible!  (Except for me)",
                                            "Only the best of the best can beat Brick Rage – Are you in or out?",
                                            "Aim, Speed, Guts – the 3 things you need to beat my score in Brick Rage!",
                                            "I don’t expect you to play Brick Rage – you’re not as good a player as me!",
                                            "Anyone can play Brick Rage.  Only a select few can defeat me (which are you?)",
                                            "Time to prove who’s the better gamer.  I dare you to beat me at Brick Rage.",
                                            "Brick Rage is easy.  Beating my score – that’s a challenge!",
                                            "You’re witnessing history.  My score on Brick Rage – something you’ll never beat!",
                                            "You think knocking down walls in Brick Rage is easy?  I dare you… I double dare you.",
                                            "Beat that score, minion!  I can defeat you at Brick Rage any day.",
                                            "I crushed it on Brick Rage today!  You’re never gonna top my score!",
                                            "HELP! I’m caught up in a Brick Rage – can’t stop playing!",
                                            "Rated X for Excellent. Brick Rage",
                                            "I’m becoming a master at Brick Rage while you’re probably playing some boring game.",
                                            "Crushin’ it!  Brick Rage – finally, a game worth playing."
                                            };
}
