/*
 * Tells the shared unit-selection logic that this device has no unit to pick. It reports that no
 * selection is needed and none was made, shows no dialog, returns an empty menu text and releases
 * nothing on Dispose.
 */
using System.Windows.Forms;

using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst;

namespace Selrinia.MAGNEW.form
{
    /// <summary>
    /// MAGNEW用ユニット管理クラス
    /// </summary>
    public class MAGNEWUnit : ChooseUnit
    {
        /// <summary>
        /// デフォルトのコンストラクタ
        /// </summary>
        public MAGNEWUnit()
        {
            
        }
        /// <summary>
        /// ユニットを選択する必要があるかどうか
        /// </summary>
        /// <returns></returns>
        public override bool HasChooseUnit()
        {
            return false;
        }
        /// <summary>
        /// ユニット選択がされたかどうか
        /// </summary>
        /// <returns></returns>
        public override bool IsChoosed()
        {
            return false;
        }
        /// <summary>
        /// ユニット選択画面は表示しない
        /// </summary>
        /// <returns></returns>
        public override DialogResult ShowDialog()
        {
            // Cancel is returned without any window being created.
            return DialogResult.Cancel;
        }
        /// <summary>
        /// 使用しないメソッド
        /// </summary>
        /// <returns></returns>
        public override string GetMenuText()
        {
            return  "";
        }
        public override void Dispose()
        {
        }

    }
}
