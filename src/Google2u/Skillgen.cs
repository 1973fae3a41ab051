/*
 * Holds a fixed table of five skills and serves it through one shared SkilList instance. Each
 * skill has a numeric ID, names and descriptions in eleven languages, an animation name and a
 * price. SkilList's private constructor passes raw strings to SkilListRow, whose constructor trims
 * the text and parses the two integer columns. Callers fetch a row by rowIds value or by its name
 * string. They then read cells either as typed fields or as text, by column position or by column
 * name. Column positions 0 to 24 are fixed by the order used in both switches, the name
 * dictionary, Length and ToString, so all of them must change together.
 */
namespace Google2u
{
	using System;
	using System.Globalization;
	using System.Collections.Generic;
	using UnityEngine;
	
		/// <summary>
		/// One skill record. The constructor sets the public fields, and they can be read directly.
		/// The interface members below give the same 25 values back as strings.
		/// </summary>
		[Serializable]
		public class SkilListRow : IGoogle2uRow
		{
			/// <summary>
			/// Column index 0, parsed from the second constructor argument. It stays 0 when parsing
			/// fails.
			/// </summary>
			public System.Int32 _SkilID;
			/// <summary>
			/// The short-name columns follow, in the same order as their column indices 1 to 11.
			/// </summary>
			public System.String _en;
			public System.String _ja;
			public System.String _zh;
			public System.String _ko;
			public System.String _ru;
			public System.String _de;
			public System.String _fr;
			public System.String _it;
			public System.String _th;
			public System.String _zh_cn;
			public System.String _zh_tw;
			/// <summary>
			/// The description columns hold indices 12 to 22. Their lookup names keep this exact
			/// mixed casing, such as Info_En beside info_ru.
			/// </summary>
			public System.String _Info_En;
			public System.String _Info_Ja;
			public System.String _Info_zh;
			public System.String _Info_ko;
			public System.String _info_ru;
			public System.String _info_de;
			public System.String _info_fr;
			public System.String _info_it;
			public System.String _info_th;
			public System.String _info_zh_cn;
			public System.String _info_zh_tw;
			/// <summary>
			/// Column index 23, stored as trimmed text.
			/// </summary>
			public System.String _anim_name;
			/// <summary>
			/// Column index 24. It stays 0 when the price text does not parse.
			/// </summary>
			public System.Int32 _price;
			
	
			/// <summary>
			/// Takes every cell as text in column order. The first argument is the row name and is
			/// not stored. Every text argument must be non-null, because Trim is called on it. A
			/// parse failure only logs an error, so the row is still built with 0 in that field.
			/// </summary>
			public SkilListRow(System.String __ID ,System.String __SkilID ,System.String __en ,System.String __ja ,System.String __zh ,System.String __ko ,System.String __ru ,System.String __de ,System.String __fr ,System.String __it ,System.String __th ,System.String __zh_cn ,System.String __zh_tw ,System.String __Info_En ,System.String __Info_Ja ,System.String __Info_zh ,System.String __Info_ko ,System.String __info_ru ,System.String __info_de ,System.String __info_fr ,System.String __info_it ,System.String __info_th ,System.String __info_zh_cn ,System.String __info_zh_tw ,System.String __anim_name ,System.String __price )
			{
				// _SkilID
				int out_SkilID;
				// AllowExponent | Float accepts surrounding spaces, a sign and an exponent, so
				// "1e3" yields 1000. The invariant culture keeps the result independent of the
				// device's locale.
				if( Int32.TryParse( __SkilID, NumberStyles.AllowExponent | NumberStyles.Float, CultureInfo.InvariantCulture, out out_SkilID ) )
				{
					this._SkilID = out_SkilID;
				}
				else
				{
					// No exception leaves the constructor here. For example, "abc" logs this
					// message and leaves _SkilID at its default of 0.
					UnityEngine.Debug.LogError( "Failed To Convert _SkilID string: " + __SkilID +" to int" );
				}
				// _en
				this._en = __en.Trim();
				// _ja
				this._ja = __ja.Trim();
				// _zh
				this._zh = __zh.Trim();
				// _ko
				this._ko = __ko.Trim();
				// _ru
				this._ru = __ru.Trim();
				// _de
				this._de = __de.Trim();
				// _fr
				this._fr = __fr.Trim();
				// _it
				this._it = __it.Trim();
				// _th
				this._th = __th.Trim();
				// _zh_cn
				this._zh_cn = __zh_cn.Trim();
				// _zh_tw
				this._zh_tw = __zh_tw.Trim();
				// _Info_En
				this._Info_En = __Info_En.Trim();
				// _Info_Ja
				this._Info_Ja = __Info_Ja.Trim();
				// _Info_zh
				this._Info_zh = __Info_zh.Trim();
				// _Info_ko
				this._Info_ko = __Info_ko.Trim();
				// _info_ru
				this._info_ru = __info_ru.Trim();
				// _info_de
				this._info_de = __info_de.Trim();
				// _info_fr
				this._info_fr = __info_fr.Trim();
				// _info_it
				this._info_it = __info_it.Trim();
				// _info_th
				this._info_th = __info_th.Trim();
				// _info_zh_cn
				this._info_zh_cn = __info_zh_cn.Trim();
				// _info_zh_tw
				this._info_zh_tw = __info_zh_tw.Trim();
				// _anim_name
				this._anim_name = __anim_name.Trim();
				// _price
				int out_price;
				// Same rules as _SkilID. "15000" gives 15000, while text with a nonzero fraction
				// such as "1.5" fails and leaves _price at 0.
				if( Int32.TryParse( __price, NumberStyles.AllowExponent | NumberStyles.Float, CultureInfo.InvariantCulture, out out_price ) )
				{
					this._price = out_price;
				}
				else
				{
					// Logging is the only reaction, so a row with a bad price still joins the
					// table with price 0.
					UnityEngine.Debug.LogError( "Failed To Convert _price string: " + __price +" to int" );
				}
	
		    }
			
            /// <summary>
            /// Counts the 25 data columns, indices 0 to 24. The row-name argument is not counted.
            /// The value also sets the starting capacity of the name dictionary.
            /// </summary>
            public int Length
            {
                get
				{
                   	 return 25; 
				}
            }
			
            /// <summary>
            /// Indexer form of GetStringDataByIndex, so row[24] returns the price as text.
            /// </summary>
            public string this[int i]
            {
                get
				{
					return this.GetStringDataByIndex(i);
				}
            }
			
			/// <summary>
			/// Maps a column index to its field's text, using the same order as the constructor's
			/// parameters after the row name. For example, index 23 on the first row returns
			/// "SkillRoll".
			/// </summary>
			public string GetStringDataByIndex( int index )
			{
				switch( index )
				{
                    case 0:
                    {
                        return this._SkilID.ToString();
                    }
                    case 1:
                    {
                        return this._en.ToString();
                    }
                    case 2:
                    {
                        return this._ja.ToString();
                    }
                    case 3:
                    {
                        return this._zh.ToString();
                    }
                    case 4:
                    {
                        return this._ko.ToString();
                    }
                    case 5:
                    {
                        return this._ru.ToString();
                    }
                    case 6:
                    {
                        return this._de.ToString();
                    }
                    case 7:
                    {
                        return this._fr.ToString();
                    }
                    case 8:
                    {
                        return this._it.ToString();
                    }
                    case 9:
                    {
                        return this._th.ToString();
                    }
                    case 10:
                    {
                        return this._zh_cn.ToString();
                    }
                    case 11:
                    {
                        return this._zh_tw.ToString();
                    }
                    case 12:
                    {
                        return this._Info_En.ToString();
                    }
                    case 13:
                    {
                        return this._Info_Ja.ToString();
                    }
                    case 14:
                    {
                        return this._Info_zh.ToString();
                    }
                    case 15:
                    {
                        return this._Info_ko.ToString();
                    }
                    case 16:
                    {
                        return this._info_ru.ToString();
                    }
                    case 17:
                    {
                        return this._info_de.ToString();
                    }
                    case 18:
                    {
                        return this._info_fr.ToString();
                    }
                    case 19:
                    {
                        return this._info_it.ToString();
                    }
                    case 20:
                    {
                        return this._info_th.ToString();
                    }
                    case 21:
                    {
                        return this._info_zh_cn.ToString();
                    }
                    case 22:
                    {
                        return this._info_zh_tw.ToString();
                    }
                    case 23:
                    {
                        return this._anim_name.ToString();
                    }
                    case 24:
                    {
                        return this._price.ToString();
                    }
				}
				// Reached for any index without a case, including negatives and 25 or more, so
				// out-of-range access returns an empty string instead of throwing.
				return string.Empty;
			}
			
			/// <summary>
			/// Static, so all rows share it. It is built on the first GetStringData call and maps
			/// column names, without the leading underscore, to the indices used by the switches.
			/// </summary>
			static Dictionary<string, int> columnIndexByName;
			
			/// <summary>
			/// Looks up a column by name. For example, "price" maps to 24 and returns "15000" for
			/// the first row. Matching uses the default string comparer, so it is exact and
			/// case-sensitive: "_price" or "Price" returns an empty string, and so does a null
			/// name.
			/// </summary>
			public string GetStringData( string colID )
			{
				if( colID == null )
				{
					return string.Empty;
				}
				
				// The dictionary is filled only once here, and every later call on any row reuses
				// it.
				if( columnIndexByName == null )
				{
					// The capacity comes from Length, so all 25 entries fit without the dictionary
					// growing.
					columnIndexByName = new Dictionary<string, int>( Length );
					columnIndexByName.Add( "SkilID", 0 );
					columnIndexByName.Add( "en", 1 );
					columnIndexByName.Add( "ja", 2 );
					columnIndexByName.Add( "zh", 3 );
					columnIndexByName.Add( "ko", 4 );
					columnIndexByName.Add( "ru", 5 );
					columnIndexByName.Add( "de", 6 );
					columnIndexByName.Add( "fr", 7 );
					columnIndexByName.Add( "it", 8 );
					columnIndexByName.Add( "th", 9 );
					columnIndexByName.Add( "zh_cn", 10 );
					columnIndexByName.Add( "zh_tw", 11 );
					columnIndexByName.Add( "Info_En", 12 );
					columnIndexByName.Add( "Info_Ja", 13 );
					columnIndexByName.Add( "Info_zh", 14 );
					columnIndexByName.Add( "Info_ko", 15 );
					// The description keys change from Info_ to info_ at this point, matching the
					// field names. Callers must use this exact casing.
					columnIndexByName.Add( "info_ru", 16 );
					columnIndexByName.Add( "info_de", 17 );
					columnIndexByName.Add( "info_fr", 18 );
					columnIndexByName.Add( "info_it", 19 );
					columnIndexByName.Add( "info_th", 20 );
					columnIndexByName.Add( "info_zh_cn", 21 );
					columnIndexByName.Add( "info_zh_tw", 22 );
					columnIndexByName.Add( "anim_name", 23 );
					columnIndexByName.Add( "price", 24 );
				}
				
				int outID;
				
				// A name that is not in the dictionary skips the switch and falls through to the
				// empty string below.
				if( columnIndexByName.TryGetValue(colID, out outID) == true )
				{
					// These cases repeat GetStringDataByIndex. Keep both switches in step when a
					// column is added or moved.
					switch( outID )
					{
                    case 0:
                    {
                        return this._SkilID.ToString();
                    }
                    case 1:
                    {
                        return this._en.ToString();
                    }
                    case 2:
                    {
                        return this._ja.ToString();
                    }
                    case 3:
                    {
                        return this._zh.ToString();
                    }
                    case 4:
                    {
                        return this._ko.ToString();
                    }
                    case 5:
                    {
                        return this._ru.ToString();
                    }
                    case 6:
                    {
                        return this._de.ToString();
                    }
                    case 7:
                    {
                        return this._fr.ToString();
                    }
                    case 8:
                    {
                        return this._it.ToString();
                    }
                    case 9:
                    {
                        return this._th.ToString();
                    }
                    case 10:
                    {
                        return this._zh_cn.ToString();
                    }
                    case 11:
                    {
                        return this._zh_tw.ToString();
                    }
                    case 12:
                    {
                        return this._Info_En.ToString();
                    }
                    case 13:
                    {
                        return this._Info_Ja.ToString();
                    }
                    case 14:
                    {
                        return this._Info_zh.ToString();
                    }
                    case 15:
                    {
                        return this._Info_ko.ToString();
                    }
                    case 16:
                    {
                        return this._info_ru.ToString();
                    }
                    case 17:
                    {
                        return this._info_de.ToString();
                    }
                    case 18:
                    {
                        return this._info_fr.ToString();
                    }
                    case 19:
                    {
                        return this._info_it.ToString();
                    }
                    case 20:
                    {
                        return this._info_th.ToString();
                    }
                    case 21:
                    {
                        return this._info_zh_cn.ToString();
                    }
                    case 22:
                    {
                        return this._info_zh_tw.ToString();
                    }
                    case 23:
                    {
                        return this._anim_name.ToString();
                    }
                    case 24:
                    {
                        return this._price.ToString();
                    }
					}
				}
				// Unknown column names end here.
				return string.Empty;
			}
			
			
			/// <summary>
			/// Builds one line of "{name : value} " pairs in column order. For the first row it
			/// starts "{SkilID : 1} {en : Rolling} " and ends with a trailing space after the
			/// price.
			/// </summary>
			public override string ToString()
			{
				
				string rToString = string.Empty;
				rToString += "{SkilID : " + this._SkilID.ToString() + "} ";
				rToString += "{en : " + this._en.ToString() + "} ";
				rToString += "{ja : " + this._ja.ToString() + "} ";
				rToString += "{zh : " + this._zh.ToString() + "} ";
				rToString += "{ko : " + this._ko.ToString() + "} ";
				rToString += "{ru : " + this._ru.ToString() + "} ";
				rToString += "{de : " + this._de.ToString() + "} ";
				rToString += "{fr : " + this._fr.ToString() + "} ";
				rToString += "{it : " + this._it.ToString() + "} ";
				rToString += "{th : " + this._th.ToString() + "} ";
				rToString += "{zh_cn : " + this._zh_cn.ToString() + "} ";
				rToString += "{zh_tw : " + this._zh_tw.ToString() + "} ";
				rToString += "{Info_En : " + this._Info_En.ToString() + "} ";
				rToString += "{Info_Ja : " + this._Info_Ja.ToString() + "} ";
				rToString += "{Info_zh : " + this._Info_zh.ToString() + "} ";
				rToString += "{Info_ko : " + this._Info_ko.ToString() + "} ";
				rToString += "{info_ru : " + this._info_ru.ToString() + "} ";
				rToString += "{info_de : " + this._info_de.ToString() + "} ";
				rToString += "{info_fr : " + this._info_fr.ToString() + "} ";
				rToString += "{info_it : " + this._info_it.ToString() + "} ";
				rToString += "{info_th : " + this._info_th.ToString() + "} ";
				rToString += "{info_zh_cn : " + this._info_zh_cn.ToString() + "} ";
				rToString += "{info_zh_tw : " + this._info_zh_tw.ToString() + "} ";
				rToString += "{anim_name : " + this._anim_name.ToString() + "} ";
				rToString += "{price : " + this._price.ToString() + "} ";
				return rToString;
			}
		} // SkilListRow
	
		/// <summary>
		/// Singleton table of all SkilListRow entries. Row lookup depends on position: rowIds value
		/// n picks Rows[n]. The enum, rowNames and the order of the Add calls must therefore match.
		/// </summary>
		public sealed class SkilList : IGoogle2uDB
		{
			/// <summary>
			/// t0 to t4 have the implicit values 0 to 4, one for each row added in the constructor.
			/// </summary>
			public enum rowIds
			{
						t0,t1,t2,t3,t4
			}
			/// <summary>
			/// The same names as rowIds, in the same order, as plain strings.
			/// </summary>
			public String[] rowNames = { "t0","t1","t2","t3","t4" };

			/// <summary>
			/// The single instance is created by this nested class's static field initializer.
			/// Together with the private constructor, this means no other SkilList can be made.
			/// </summary>
			private class NestedSkilList { static internal readonly SkilList instance = new SkilList(); }
			
			public static SkilList Instance { get { return NestedSkilList.instance; } }
			
			/// <summary>
			/// The constructor fills this list in rowIds order. Because the list is public, any
			/// insertion or removal shifts which row each rowIds value reaches.
			/// </summary>
			public List<SkilListRow> Rows = new List<SkilListRow>();
			
			/// <summary>
			/// Builds the five rows from literal text. Each first argument repeats the matching
			/// rowIds name, but only the position of the Add call decides which rowIds value finds
			/// the row. The first and second rows both use the animation name SkillParry.
			/// </summary>
			private SkilList()
			{
				//                                 ID ,SkilID ,_en ,_ja ,_zh ,_ko ,_ru ,_de ,_fr ,_it ,_th ,_zh_cn ,_zh_tw ,_Info_En ,_Info_Ja ,_Info_zh ,_Info_ko ,_info_ru ,_info_de ,_info_fr ,_info_it ,_info_th ,_info_zh_cn ,_info_zh_tw ,_anim_name ,_price 
				this.Rows.Add( new SkilListRow( "t0" ,"1" ,"Rolling" ,"ローリング" ,"滚动" ,"구르는" ,"Подвижной" ,"Rollend" ,"Roulant" ,"Rotolamento" ,"กลิ้ง" ,"滚动" ,"滾動" ,"It Will Be Able To Avoid The Attack By Rolling" ,"ローリングで攻撃を回避できるようになります" ,"这样就能避免攻击通过滚动" ,"롤링에 의해 공격을 방지 할 수있을 것입니다" ,"Это Будет В Состоянии Избежать Нападений Прокатки" ,"Es Wird Der Angriff Durch Rollen Vermeiden Können" ,"Il Sera En Mesure D'Éviter Les Attaques Par Le Magazine Rolling" ,"Sarà In Grado Di Evitare L'Attacco Da Parte Di Rolling" ,"ก็จะสามารถหลีกเลี่ยงการโจมตีด้วยการกลิ้ง" ,"这样就能避免攻击通过滚动" ,"這樣就能避免攻擊通過滾動" ,"SkillRoll" ,"15000" ) );
				this.Rows.Add( new SkilListRow( "t1" ,"2" ,"Parry" ,"パリー" ,"帕里" ,"받아 넘기다" ,"Парировать" ,"Parieren" ,"Parer" ,"Parare" ,"ปัดป้อง" ,"帕里" ,"帕里" ,"It Will Be The Enemy Of The Attack To Be Able To Parry" ,"敵の攻撃をパリーできるようになります" ,"这将是攻击的敌人能够帕里" ,"그것은 공격의 적들이 무기 방어 할 수 있어야하는 것입니다" ,"Это Будет Враг Атаки, Чтобы Иметь Возможность Парри" ,"Es Wird Der Feind Des Angriffs Parry Lage Sein," ,"Ce Sera L'Ennemi De L'Attaque De Pouvoir Parry" ,"Sarà Il Nemico Dell'Attacco Per Poter Parry" ,"ก็จะเป็นศัตรูของการโจมตีเพื่อให้สามารถปัดป้อง" ,"这将是攻击的敌人能够帕里" ,"這將是攻擊的敵人能夠帕里" ,"SkillParry" ,"50000" ) );
				this.Rows.Add( new SkilListRow( "t2" ,"3" ,"Parry Counter" ,"パリーカウンター" ,"帕里反" ,"패리 카운터" ,"Парри Счетчик" ,"Parry Zähler" ,"Parry Contre" ,"Parry Contatore" ,"Parry เคาน์เตอร์" ,"帕里反" ,"帕里反" ,"After Parry Success, You Will Be Able To Automatically Chase" ,"パリー成功後、自動追撃できるようになります" ,"帕里成功后，您将能够自动追" ,"패리 성공 후, 당신은 자동으로 쫓아 할 수있을 것입니다" ,"После Пэрри Успеха, Вы Сможете Автоматически Преследовать" ,"Nach Parry Erfolg, Können Sie Automatisch Jagen" ,"Après Parry Succès, Vous Serez Capable De Chasser Automatiquement" ,"Dopo Parry Successo, Si Sarà In Grado Di Inseguire Automaticamente" ,"หลังจากที่ประสบความสำเร็จปัดป้องคุณจะสามารถที่จะไล่ล่าโดยอัตโนมัติ" ,"帕里成功后，您将能够自动追" ,"帕里成功後，您將能夠自動追" ,"SkillParry" ,"100000" ) );
				this.Rows.Add( new SkilListRow( "t3" ,"4" ,"Items Throwing" ,"アイテム投げ" ,"投掷项目" ,"던지는 항목" ,"Предметы Метание" ,"Artikel Werfen" ,"Articles Throwing" ,"Articoli Da Lancio" ,"รายการการขว้างปา" ,"投掷项目" ,"投擲項目" ,"It Will Be Nagetobaseru The Items In The Equipment" ,"装備中のアイテムを投げ飛ばせるようになります" ,"这将是nagetobaseru中的物品装备" ,"그것은 Nagetobaseru에게 장비의 항목 윌" ,"It Will Be Nagetobaseru Элементы В Оборудование" ,"Es Sei Darauf Nagetobaseru Die Elemente In Der Ausstattung" ,"Ce Sera Nagetobaseru Les Éléments De L'Équipement" ,"Sarà Nagetobaseru Le Voci Del Equipaggiamento" ,"มันจะเป็น Nagetobaseru รายการในอุปกรณ์" ,"这将是nagetobaseru中的物品装备" ,"這將是nagetobaseru中的物品裝備" ,"SkillItemThrow" ,"30000" ) );
				this.Rows.Add( new SkilListRow( "t4" ,"5" ,"Jump Over Obstacles" ,"障害物飛び越え" ,"跳过障碍" ,"장애물을 점프" ,"Прыгать Через Препятствия" ,"Sprung Über Hindernisse" ,"Sauter Par-Dessus Des Obstacles" ,"Saltare Gli Ostacoli" ,"กระโดดข้ามสิ่งกีดขวาง" ,"跳过障碍" ,"跳過障礙" ,"It Came To Be Jumped Over A Particular Obstacle" ,"特定の障害物を飛び越えれるようになります" ,"它后来被跳过特定障碍" ,"그것은 특정 장애물 뛰어 넘었다지게되었다" ,"Он Пришел К Перепрыгнуть Особое Препятствие" ,"Es Kam Zu Über Ein Bestimmtes Hindernis Übersprungen Werden" ,"Il Est Venu À Sauter Sur Une Obstacle Particulière" ,"E 'Venuto Per Essere Saltato Sopra Un Ostacolo Particolare" ,"มันมาเป็นที่กระโดดข้ามอุปสรรคโดยเฉพาะอย่างยิ่ง" ,"它后来被跳过特定障碍" ,"它後來被跳過特定障礙" ,"SkillJumpOver" ,"10000" ) );
			}
	
			/// <summary>
			/// Turns a name like "t2" into rowIds.t2, which has value 2, and returns Rows[2], the
			/// skill with SkilID 3 and price 100000. Enum.Parse is case-sensitive here, so "T2"
			/// fails. Numeric text such as "3" is also accepted and picks Rows[3].
			/// </summary>
			public IGoogle2uRow GetGenRow( String in_RowString ) 
			{ 
				IGoogle2uRow row = null; 
				try 
				{ 
					// Unknown names, null, and numeric text outside 0 to 4 all raise
					// ArgumentException or a subclass of it. The handler below catches these, so
					// the method logs and returns null.
					row = this.Rows[(int)Enum.Parse( typeof( rowIds ), in_RowString )]; 
				} 
				catch( System.ArgumentException ) 
				{ 
					UnityEngine.Debug.LogError( in_RowString + " is not a member of the rowIds enumeration." ); 
				} 
				return row;
			} 
			
			/// <summary>
			/// Uses the enum value directly as the list index and returns the row as the interface
			/// type.
			/// </summary>
			public IGoogle2uRow GetGenRow( rowIds in_RowID ) 
			{ 
				IGoogle2uRow row = null; 
				try 
				{ 
					row = this.Rows[( int )( rowIds )in_RowID];; 
				} 
				catch( System.Collections.Generic.KeyNotFoundException err ) 
				{ 
					UnityEngine.Debug.LogError( in_RowID + " not found: " + err.Message ); 
				} 
				return row; 
			} 
			
			/// <summary>
			/// Same lookup as the rowIds overload of GetGenRow, but typed as SkilListRow, so fields
			/// such as _price can be read without a cast.
			/// </summary>
			public SkilListRow GetRow( rowIds in_RowID ) 
			{ 
				SkilListRow row = null; 
				try 
				{ 
					row = this.Rows[( int )( rowIds )in_RowID];; 
				} 
				catch( System.Collections.Generic.KeyNotFoundException err ) 
				{ 
					UnityEngine.Debug.LogError( in_RowID + " not found: " + err.Message ); 
				} 
				return row; 
			} 
			
			/// <summary>
			/// String form of GetRow, with the same parsing and catch as the string overload of
			/// GetGenRow. It returns null after logging when the name is not accepted.
			/// </summary>
			public SkilListRow GetRow( String in_RowString ) 
			{ 
				SkilListRow row = null; 
				try 
				{ 
					row = this.Rows[(int)Enum.Parse( typeof( rowIds ), in_RowString )]; 
				} 
				catch( System.ArgumentException ) 
				{ 
					UnityEngine.Debug.LogError( in_RowString + " is not a member of the rowIds enumeration." ); 
				} 
				return row;
			} 
			
		}; // SkilList
}
