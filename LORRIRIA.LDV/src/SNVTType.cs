/*
 * Standard network variable types as byte values, where most members take their number from their
 * position in the list, counting up from Invalid at 0. Two explicit assignments restart the count,
 * at SNVT_turbidity (143) and SNVT_ent_opmode (168), which leaves 140 to 142 and 167 without a
 * member. Members marked Obsolete carry a message naming the replacement and keep their place so
 * that later values do not shift. The System import supplies ObsoleteAttribute.
 */
using System;

namespace LORRIRIA.LDV
{
    /// <summary>
    /// Represents LONMARK Standard Network Variable Types (SNVT's).
    /// </summary>
    public enum SNVTType : byte
    {
        /// <summary>
        /// Zero is reserved for Invalid, so the first real type, SNVT_amp, counts to 1.
        /// </summary>
        Invalid = 0,
        SNVT_amp,
        SNVT_amp_mil,
        SNVT_angle,
        SNVT_angle_vel,
        SNVT_btu_kilo,
        SNVT_btu_mega,
        SNVT_char_ascii,
        SNVT_count,
        SNVT_count_inc,

        /// <summary>
        /// Obsolete members stay in the sequence: SNVT_date_cal is still 10, and removing it would
        /// move every later implicit value down by one.
        /// </summary>
        [Obsolete("SNVT_date_cal is obsolete. Use SNVT_time_stamp instead.")]
        SNVT_date_cal,

        SNVT_date_day,

        [Obsolete("SNVT_date_time is obsolete. Use SNVT_time_stamp instead.")]
        SNVT_date_time,

        SNVT_elec_kwh,
        SNVT_elec_whr,
        SNVT_flow,
        SNVT_flow_mil,
        SNVT_length,
        SNVT_length_kilo,
        SNVT_length_micr,
        SNVT_length_mil,
        SNVT_lev_cont,

        [Obsolete("SNVT_lev_disc is obsolete. Use SNVT_switch instead.")]
        SNVT_lev_disc,

        SNVT_mass,
        SNVT_mass_kilo,
        SNVT_mass_mega,
        SNVT_mass_mil,
        SNVT_power,
        SNVT_power_kilo,
        SNVT_ppm,
        SNVT_press,
        SNVT_res,
        SNVT_res_kilo,
        SNVT_sound_db,
        SNVT_speed,
        SNVT_speed_mil,
        SNVT_str_asc,
        SNVT_str_int,
        SNVT_telcom,
        SNVT_temp,

        [Obsolete("SNVT_time_passed is obsolete. Use SNVT_elapsed_tm instead.")]
        SNVT_time_passed,

        SNVT_vol,
        SNVT_vol_kilo,
        SNVT_vol_mil,
        SNVT_volt,
        SNVT_volt_dbmv,
        SNVT_volt_kilo,
        SNVT_volt_mil,
        SNVT_amp_f,
        SNVT_angle_f,
        SNVT_angle_vel_f,
        SNVT_count_f,
        SNVT_count_inc_f,
        SNVT_flow_f,
        SNVT_length_f,
        SNVT_lev_cont_f,
        SNVT_mass_f,
        SNVT_power_f,
        SNVT_ppm_f,
        SNVT_press_f,
        SNVT_res_f,
        SNVT_sound_db_f,
        SNVT_speed_f,
        SNVT_temp_f,
        SNVT_time_f,
        SNVT_vol_f,
        SNVT_volt_f,
        SNVT_btu_f,
        SNVT_elec_whr_f,
        SNVT_config_src,
        SNVT_color,
        SNVT_grammage,
        SNVT_grammage_f,
        SNVT_file_req,
        SNVT_file_status,
        SNVT_freq_f,
        SNVT_freq_hz,
        SNVT_freq_kilohz,
        SNVT_freq_milhz,
        SNVT_lux,

        /// <summary>
        /// SNVT_ISO_7811 holds 80 and, like the other obsolete members, still reserves its number.
        /// </summary>
        [Obsolete("SNVT_ISO_7811 is obsolete. Use SNVT_magcard instead")]
        SNVT_ISO_7811,

        SNVT_lev_percent,
        SNVT_multiplier,
        SNVT_state,
        SNVT_time_stamp,
        SNVT_zerospan,
        SNVT_magcard,
        SNVT_elapsed_tm,
        SNVT_alarm,
        SNVT_currency,
        SNVT_file_pos,
        SNVT_muldiv,
        SNVT_obj_request,
        SNVT_obj_status,
        SNVT_preset,
        /// <summary>
        /// Counting positions gives SNVT_switch the value 95, the replacement named for
        /// SNVT_lev_disc (22).
        /// </summary>
        SNVT_switch,
        SNVT_trans_table,
        SNVT_override,
        SNVT_pwr_fact,
        SNVT_pwr_fact_f,
        SNVT_density,
        SNVT_density_f,
        SNVT_rpm,
        SNVT_hvac_emerg,
        SNVT_angle_deg,
        SNVT_temp_p,
        SNVT_temp_setpt,
        SNVT_time_sec,
        SNVT_hvac_mode,
        SNVT_occupancy,
        SNVT_area,
        SNVT_hvac_overid,
        SNVT_hvac_status,
        SNVT_press_p,
        SNVT_address,
        SNVT_scene,
        SNVT_scene_cfg,
        SNVT_setting,
        SNVT_evap_state,
        SNVT_therm_mode,
        SNVT_defr_mode,
        SNVT_defr_term,
        SNVT_defr_state,
        SNVT_time_min,
        SNVT_time_hour,
        SNVT_ph,
        SNVT_ph_f,
        SNVT_chlr_status,
        SNVT_tod_event,
        SNVT_smo_obscur,
        SNVT_fire_test,
        SNVT_temp_ror,
        SNVT_fire_init,
        SNVT_fire_indcte,
        SNVT_time_zone,
        SNVT_earth_pos,
        SNVT_reg_val,
        SNVT_reg_val_ts,
        SNVT_volt_ac,
        /// <summary>
        /// SNVT_amp_ac counts to 139, the last value before the explicit jump on the next line.
        /// </summary>
        SNVT_amp_ac,
        /// <summary>
        /// Set to 143 explicitly because counting would otherwise give it 140; the members after it
        /// count on from here.
        /// </summary>
        SNVT_turbidity = 143,
        SNVT_turbidity_f,
        SNVT_hvac_type,
        SNVT_elec_kwh_l, 
        /// <summary>
        /// The trailing numbers in these comments only record the expected values; the real values
        /// still come from position, so an insertion above makes them stale.
        /// </summary>
        SNVT_temp_diff_p, //147
        SNVT_ctrl_req, //148
        SNVT_ctrl_resp, //149
        SNVT_ptz, //150,
        SNVT_privacyzone, //151,
        SNVT_pos_ctrl, //152,
        SNVT_enthalpy, //153,
        SNVT_gfci_status, //154,
        SNVT_motor_state, //155,
        SNVT_pumpset_mn, //156,
        SNVT_ex_control, //157,
  
        SNVT_pumpset_sn, //158,
        SNVT_pump_sensor, //159,
        SNVT_abs_humid, //160,
        SNVT_flow_p, //161,
        SNVT_dev_c_mode, //162,
        SNVT_valve_mode, //163,
        SNVT_alarm_2, //164,
        SNVT_state_64, //165,
        /// <summary>
        /// SNVT_nv_type counts to 166, and no member takes 167.
        /// </summary>
        SNVT_nv_type, //166,
        
        /// <summary>
        /// The explicit 168 skips 167; without it this member would be 167 and every member below
        /// would drop by one.
        /// </summary>
        SNVT_ent_opmode = 168, //168,
        SNVT_ent_state, //169,
        SNVT_ent_status, //170,
        SNVT_flow_dir, //171,
        SNVT_hvac_satsts, //172,
        SNVT_dev_status, //173,
        SNVT_dev_fault, //174,
        SNVT_dev_maint, //175,
        SNVT_date_event, //176,
        SNVT_sched_val, //177,
        
        SNVT_sec_state, //178,
        SNVT_sec_status, //179,
        SNVT_sblnd_state, //180,
        SNVT_rac_ctrl, //181,
        SNVT_rac_req, //182,
        SNVT_count_32, //183,
        SNVT_clothes_w_c, //184,
        SNVT_clothes_w_m, //185,
        SNVT_clothes_w_s, //186,
        SNVT_clothes_w_a, //187,
        SNVT_multiplier_s, //188,
        SNVT_switch_2, //189,
        SNVT_color_2, //190,
        SNVT_log_status, //191,
        SNVT_time_stamp_p, //192,
        SNVT_log_fx_request, //193,
        SNVT_log_fx_status, //194,
        /// <summary>
        /// The last member is 195; byte storage leaves room up to 255 for further types.
        /// </summary>
        SNVT_log_request, //195,
    }
}
