/*
 * UI panel whose MyTimer setter starts or stops a once-per-second call that raises mDelTime.
 */
using QFramework.Example;
using QFramework;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 带计时器的ui
/// </summary>

    public class UiPanelTimer : UIPanel
    {
        public UnityEvent mDelTime;

        protected override void OnClose()
        {
        }


        public float MyTimer
        {
            get
            {
                return 0;
            }
            set
            {
                // The getter always returns 0, so only the sign of a set value matters. A positive
                // value starts the repeat, which fires at once, and the IsInvoking check keeps it
                // from being scheduled twice. Zero or less cancels it, and the string must match
                // the UpdateTiemr method name.
                if (value >0)
                {
                    if (IsInvoking("UpdateTiemr") == false)
                    {
                        InvokeRepeating("UpdateTiemr", 0, 1);
                    }
                }
                else
                {
                    CancelInvoke("UpdateTiemr");
                }

            }
        }

        protected void UpdateTiemr()
        {
            mDelTime.Invoke();
        }
    }
