/*
 * Shows one boiler's status on an LED panel by reading three 16-bit Modbus status registers and
 * copying single bits into LED values. UpdateDisplay needs InitializeComponent to have created the
 * LEDs first, and it changes nothing when no data channel is attached or the boiler number is out
 * of range.
 */
using System;
using System.Windows.Forms;
using LORRIRIA.Modbus;

namespace LORRIRIA.MelveNix.KNSX
{
    internal partial class BoilerForm_Status : MelveNixFormUserControl
    {
        public BoilerForm_Status()
        {
            this.InitializeComponent();
            m_bits = new LORRIRIA.Bits();
        }

        /// <summary>
        /// A boiler is accepted only if it equals Boilers.Master or lies within MinMember to
        /// MaxMember inclusive; any other number leaves every LED as it was.
        /// </summary>
        public void UpdateDisplay(byte boiler)
        {
            MelveNixDataChannel dataChannel = base.DataChannel;
            if (dataChannel != null && (boiler == Boilers.Master || (boiler >= Boilers.MinMember && boiler <= Boilers.MaxMember)))
            {
                // One Bits object is reused for all three registers, so each block must read its
                // register into Value before taking bits from it.
                LORRIRIA.Bits statusBits = new LORRIRIA.Bits(0);

                statusBits.Value = (dataChannel as ModbusDataChannel)[MelveNixDataPointInfoList.BoilerNStatus1(boiler)].AsUInt16;
                m_pilotValveLed.Value = statusBits.GetInteger((byte)0);
                m_blowerLed.Value = statusBits.GetInteger((byte)1);
                m_ignitionAlarmLed.Value = statusBits.GetInteger((byte)2);
                m_valveAlarmLed.Value = statusBits.GetInteger((byte)3);
                m_highLimitLed.Value = statusBits.GetInteger((byte)4);
                m_airPressureSwitchLed.Value = statusBits.GetInteger((byte)5);
                m_xsFactoryLed.Value = statusBits.GetInteger((byte)6);

                statusBits.Value = (dataChannel as ModbusDataChannel)[MelveNixDataPointInfoList.BoilerNStatus2(boiler)].AsUInt16;

                // The interlocks form a chain in bit order 7 to 14, which matches their
                // left-to-right order on screen. Once an LED gets a value other than 1, every
                // later LED is forced to 2. For example, if bit 8 is 0, LWCD shows 0 and VFD
                // through the UV sensor all show 2.
                System.Boolean blanked = false;
                m_spare3Led.Value = blanked == true ? 2 : statusBits.GetInteger((byte)7);
                if (m_spare3Led.Value != 1) blanked = true;
                m_lwcdLed.Value = blanked == true ? 2 : statusBits.GetInteger((byte)8);
                if (m_lwcdLed.Value != 1) blanked = true;
                m_vfdLed.Value = blanked == true ? 2 : statusBits.GetInteger((byte)9);
                if (m_vfdLed.Value != 1) blanked = true;
                m_gasPressureLed.Value = blanked == true ? 2 : statusBits.GetInteger((byte)10);
                if (m_gasPressureLed.Value != 1) blanked = true;
                m_spare4Led.Value = blanked == true ? 2 : statusBits.GetInteger((byte)11);
                if (m_spare4Led.Value != 1) blanked = true;
                m_operatorLed.Value = blanked == true ? 2 : statusBits.GetInteger((byte)12);
                if (m_operatorLed.Value != 1) blanked = true;
                m_waterFlowLed.Value = blanked == true ? 2 : statusBits.GetInteger((byte)13);
                if (m_waterFlowLed.Value != 1) blanked = true;
                m_uvSensorAirProveLed.Value = blanked == true ? 2 : statusBits.GetInteger((byte)14);

                // Bit 15 lies outside the chain, so the main valve LED always shows its raw bit.
                m_mainValveLed.Value = statusBits.GetInteger((byte)15);


                // Only bits 0 to 7 of the third register are read; bits 8 to 15 are ignored.
                statusBits.Value = (dataChannel as ModbusDataChannel)[MelveNixDataPointInfoList.BoilerNStatus3(boiler)].AsUInt16;

                m_aaHighFireLed.Value = statusBits.GetInteger((byte)0);
                m_heatDemandLed.Value = statusBits.GetInteger((byte)1);
                m_4to20RemoteLed.Value = statusBits.GetInteger((byte)2);
                m_oaOverrideLed.Value = statusBits.GetInteger((byte)3);

                m_t1Led.Value = statusBits.GetInteger((byte)4);
                m_t2Led.Value = statusBits.GetInteger((byte)5);
                m_t3Led.Value = statusBits.GetInteger((byte)6);
                m_t4Led.Value = statusBits.GetInteger((byte)7);
            }
        }

        private Bits m_bits;
    }
}
