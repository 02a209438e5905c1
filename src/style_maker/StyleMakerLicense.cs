/*
 * Tracks a licence's status and evaluation minutes, shows a message box for each status, and saves
 * elapsed trial time through the licence library. UpdateEvalTime asks GetRemainingEvalTime for the
 * minutes left, measured from the last saved timestamp. It then hands that count to
 * SetNumEvaluationMinutes, which changes the in-memory count only when the library accepts the
 * write. IsLicenseValid and ShowLicenseStatusMessageBox both branch on the integer
 * license_status_. Dispose closes the licence file handle.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace style_maker
{
    public partial class StyleMakerLicense : System.IDisposable
    {
        /// <summary>
        /// Starts with a zero handle, status 0, unknown authorization and no expiration, and stamps
        /// the last evaluation update with the current time so that elapsed time is counted from
        /// construction.
        /// </summary>
        public StyleMakerLicense()
        {
            license_folder_path_ = "";
            license_file_path_ = "";
            license_file_handle_ = 0;
            license_status_ = 0; 
            is_network_license_ = false;
            serial_number_ = "";
            last_authorization_code_ = "";
            evaluation_minutes_remaining_ = 0;
            evaluation_extension_minutes_ = 0;
            authorization_type_ = eAuthorizationType.kUnknown;
            expiration_info_ = eExpiration.kNone ;
            invalid_license_description_ = "";

            DateTime zero_time = DateTime.Now;
            last_eval_update_time_ = zero_time;
        }

        public void ShowLicenseStatusMessageBox()
        {
            // The case values are the integer status codes named in each case's comment, and any
            // other value falls to the default, which shows invalid_license_description_.
            switch (license_status_)
            {
                case 0://'status_cannot_load_connection_dll:
                {
                    MessageBox.Show(Module1.__("Style Builder cannot be launched without a valid SketchUp Pro license."), Module1.__("Licensing Information"));
                    return;
                }
                case 1://'status_valid_permanent:
                {
                    Module1.__("Valid Retail Version.");
                    return;
                }
                case 2://'status_valid_evaluation:
                {
                    // An evaluation with no specified end time is reported as ended, matching
                    // IsLicenseValid, which rejects status 2 unless the expiration is
                    // kSpecifiedTime.
                    if (expiration_info_ == eExpiration.kSpecifiedTime)
                    {
                        int rmtime;
                        rmtime = evaluation_minutes_remaining_;
                        MessageBox.Show(string.Format(Module1.__("This is a trial version that will expire in {0} minutes."), rmtime), Module1.__("Licensing Information"));
                    }
                    else {
                        MessageBox.Show(Module1.__("Sorry, your trial period has ended."), Module1.__("Licensing Information"));
                    }
                    
                    return;
                }
                case 3://"'status_invalid_app_copied"
                    {
                        MessageBox.Show( Module1.__("Error 3 - Application copied? Invalid Version Information."), Module1.__("Licensing Information"));
                        return;
                    }
                case 4://'status_time_expired:
                {
                    MessageBox.Show( Module1.__("Sorry, your license has expired."), Module1.__("Licensing Information"));
                    return;
                }
                case 5://'status_clock_tampered:
                {
                    MessageBox.Show( Module1.__("System clock turned back."), Module1.__("Licensing Information"));
                    return;
                }
                case 6://'status_valid_OEM:
                {
                    bool show_status;
                    string status_string;
    
                    status_string = string.Format(Module1.__("Valid Version - This license will expire on {0}."), this.GetExpirationDateString());
                   
                    show_status = true;
                    DateTime  time_now;
                    time_now = DateTime.Now;
                    TimeSpan time_span;
                    time_span = this.expiration_date_ - time_now;
                    // TimeSpan.Days truncates toward zero, so 14 days 23 hours counts as 14 and
                    // shows the box, while exactly 15 days hides it; a date already past gives a
                    // negative count and also shows it.
                    if (time_span.Days > 14)
                        show_status = false;
                    else
                        show_status = true;


                    if(show_status)    
                        MessageBox.Show( status_string, Module1.__("Licensing Information"));

                    return;
                }
                case 7://'status_invalid_exceeded_licenses
                {
                    MessageBox.Show(Module1.__("The program exceeded number of licenses."), Module1.__("Licensing Information"));
                    return;
                }
                default:
                {
                    MessageBox.Show(invalid_license_description_, Module1.__("Licensing Information"));
                    return;
                }
            }
        }

        public string GetExpirationDateString()
        {
            // With kNone, expiration_date_ is not consulted at all.
            if (expiration_info_ == eExpiration.kNone)
            {
                return Module1.__("Never");
            }

            return this.expiration_date_.ToString();
        }

        /// <summary>
        /// Only stand-alone and education authorizations spend trial time, and every other type
        /// returns true without touching the file. Returning false means the new count could not be
        /// written and the user has already been told.
        /// </summary>
        public bool UpdateEvalTime([MarshalAs(UnmanagedType.U1)] bool force_update)
        {
            switch (this.authorization_type_)
            {
                case eAuthorizationType.kStandAlone:
                case eAuthorizationType.kEducation:
                    {
                        int cur_remaining_time = GetRemainingEvalTime();
                        int prev_remaining_time = evaluation_minutes_remaining_;

                        int time_diff = prev_remaining_time - cur_remaining_time;
                        // Less than one whole elapsed minute skips the write unless the caller
                        // forces it, and the timestamp is then left as it was, so the fraction
                        // keeps accruing toward the next call.
                        if (time_diff < 1 && !force_update)
                            return true;

                        // One call takes at most 15 minutes off: for example, 100 minutes stored
                        // and 60 computed gives a difference of 40, so 85 is written instead.
                        if (time_diff > 15)
                        {
                            cur_remaining_time = prev_remaining_time - 15;
                        }

                        if (false == SetNumEvaluationMinutes(cur_remaining_time))
                        {
                            MessageBox.Show(string.Format(Module1.__("Unable to update the evaluation time. Make sure that {0} is writable."), license_file_path_), Module1.__("Licensing Information"));
                            return false;
                        }

                        // The timestamp moves only after a successful write, so a failed write
                        // leaves the elapsed time to be counted again on the next call.
                        DateTime now = DateTime.Now;
                        last_eval_update_time_ = now;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            return true;
        }

        /// <summary>
        /// The elapsed whole minutes since the last update are taken off the stored count without
        /// changing it. For example, 30 minutes stored with 45 elapsed gives -15, which is returned
        /// as 0.
        /// </summary>
        private int GetRemainingEvalTime()
        {
            TimeSpan time_since_last_update = new TimeSpan(0); 
            DateTime zero_date = new DateTime(0); 
            // A default DateTime timestamp means there is no base to measure from, so the stored
            // count is returned unchanged.
            if (last_eval_update_time_ == zero_date)
                return evaluation_minutes_remaining_;
            time_since_last_update =  DateTime.Now - last_eval_update_time_ ; 

            TimeSpan zero_tspan = new TimeSpan(0);
            // A negative interval, from the clock being set back, is charged as one minute rather
            // than adding time.
            if (time_since_last_update < zero_tspan)
            {
                TimeSpan new_tspan = new TimeSpan(0,0,1,0);
                time_since_last_update = new_tspan;
                
            }

            int remaining_minutes;
            // The cast truncates, so 2.9 elapsed minutes subtract 2.
            remaining_minutes = evaluation_minutes_remaining_ - (int)time_since_last_update.TotalMinutes;
            
            if (remaining_minutes <= 0)
                return 0;
            return remaining_minutes;
        } 

        /// <summary>
        /// The statuses that let the program start: a permanent or OEM licence, or an evaluation
        /// with a specified end and minutes left.
        /// </summary>
        public bool IsLicenseValid()
        {
            switch (license_status_)
            {
                case 1:
                case 6:
                    return true;
                case 2:
                    // This reads the clock on each call, so the answer can turn false while the
                    // object is idle even though the stored minutes are unchanged.
                    return expiration_info_ == eExpiration.kSpecifiedTime && GetRemainingEvalTime() > 0;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Writes the minutes left to the licence file. The stored count changes only when the
        /// licence library took the write.
        /// </summary>
        private bool SetNumEvaluationMinutes(int minutes)
        {
            // A nonzero return from the library counts as failure.
            if (Module1.pp_setevalminutes(license_file_handle_, minutes) != 0)
                return false;
            evaluation_minutes_remaining_ = minutes;
            return true;
        }

        private int GetNumEvaluationMinutes()
        {
            return evaluation_minutes_remaining_;
        }

        private DateTime GetExpirationDate()
        {
            return expiration_date_;
        }

        private void CloseLicenseFile()
        {
            // Zeroing the handle after closing makes a second close, or a second Dispose, do
            // nothing.
            if (license_file_handle_ != 0)
            {
                Module1.pp_lfclose(license_file_handle_);
                license_file_handle_ = 0;
            }
        }


        #region IDisposable Methods

        #region IDisposable Members

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
        {
            // Closing happens only on the explicit dispose path; with false, nothing is released.
            if (bDisposing)
            {
                this.CloseLicenseFile();
            }
        }

        #endregion IDisposable Members

        #endregion IDisposable Methods

        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        private string license_folder_path_;
        private string license_file_path_;
        /// <summary>
        /// Zero means no licence file is open; CloseLicenseFile relies on this.
        /// </summary>
        private Int32 license_file_handle_;

        /// <summary>
        /// Holds the integer codes that ShowLicenseStatusMessageBox and IsLicenseValid switch on.
        /// </summary>
        private Int32 license_status_;
        private bool is_network_license_;
        private string serial_number_;
        private string last_authorization_code_;
        private string system_dir_filename_;

        private DateTime expiration_date_;

        /// <summary>
        /// Holds the last count accepted by the licence library, which is the base that elapsed
        /// time is subtracted from.
        /// </summary>
        private Int32 evaluation_minutes_remaining_;
        private Int32 evaluation_extension_minutes_;

        /// <summary>
        /// Marks the time of the last successful save of evaluation minutes, and elapsed trial time
        /// is measured from it.
        /// </summary>
        DateTime last_eval_update_time_;

        private eAuthorizationType authorization_type_;

        private eExpiration expiration_info_;

        private string invalid_license_description_;

        /// <summary>
        /// Only kStandAlone and kEducation make UpdateEvalTime write elapsed time.
        /// </summary>
        public enum eAuthorizationType
        {
            kUnknown,
            kStandAlone,
            kEducation
        }

        /// <summary>
        /// Only kSpecifiedTime allows an evaluation to be valid and makes GetExpirationDateString
        /// print expiration_date_.
        /// </summary>
        public enum eExpiration
        {
            kNone,
            kSpecifiedTime
        }
    }
}
