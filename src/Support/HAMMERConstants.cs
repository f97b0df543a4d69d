using System;

namespace Syrofen.Calculations.Hammer.Support
{
    /// <summary>
    /// HAMMER constants.
    /// </summary>
    public class HAMMERConstants
    {
        /// <summary>
        /// HAMMER code.
        /// </summary>
        public const uint HAMMER_CODE = 0xCAFEBABE;

        /// <summary>
        /// HAMMER Data block header end.
        /// </summary>
        public const byte HAMMER_END = 0x00;

        /// <summary>
        /// HAMMER Tag Enumeration - Other.
        /// </summary>
        public const byte HAMMER_TP_OTHER = 0x00;

        /// <summary>
        /// HAMMER Tag Enumeration - Integer.
        /// </summary>
        public const byte HAMMER_TP_INT = 0x01;

        /// <summary>
        /// HAMMER Tag Enumeration - Long.
        /// </summary>
        public const byte HAMMER_TP_LONG = 0x02;

        /// <summary>
        /// HAMMER Tag Enumeration - Float.
        /// </summary>
        public const byte HAMMER_TP_FLOAT = 0x03;

        /// <summary>
        /// HAMMER Tag Enumeration - Double.
        /// </summary>
        public const byte HAMMER_TP_DOUBLE = 0x04;

        /// <summary>
        /// HAMMER Tag Enumeration - Boolean.
        /// </summary>
        public const byte HAMMER_TP_BOOLEAN = 0x05;

        /// <summary>
        /// HAMMER Tag Enumeration - String.
        /// </summary>
        public const byte HAMMER_TP_STRING = 0x06;

        /// <summary>
        /// HAMMER Tag Enumeration - Parameter Table.
        /// </summary>
        public const byte HAMMER_TP_PARAMTABLE = 0x07;

        /// <summary>
        /// HAMMER Node Property Enumeration - Pressure.
        /// </summary>
        public const byte NODEP_CODE_PRESSURE = 0x01;

        /// <summary>
        /// HAMMER Node Property Enumeration - Initial Flow.
        /// </summary>
        public const byte NODEP_CODE_INIT_FLOW = 0x02;

        /// <summary>
        /// HAMMER Node Property Enumeration - Initial Vapour Volume.
        /// </summary>
        public const byte NODEP_CODE_INIT_VAPOURE_VOLUME = 0x03;

        /// <summary>
        /// HAMMER Node Property Enumeration - Sinusoidal.
        /// </summary>
        public const byte NODEP_CODE_SINUSOIDAL = 0x04;

        /// <summary>
        /// HAMMER Node Property Enumeration - Prescribed Quantity.
        /// </summary>
        public const byte NODEP_CODE_PRESCRIBED_QUANTITY = 0x05;

        /// <summary>
        /// HAMMER Node Property Enumeration - Amplitude.
        /// </summary>
        public const byte NODEP_CODE_AMPLITUDE = 0x06;

        /// <summary>
        /// HAMMER Node Property Enumeration - Period.
        /// </summary>
        public const byte NODEP_CODE_PERIOD = 0x07;

        /// <summary>
        /// HAMMER Node Property Enumeration - Phase.
        /// </summary>
        public const byte NODEP_CODE_PHASE = 0x08;

        /// <summary>
        /// HAMMER Node Property Enumeration - Ground Elevation.
        /// </summary>
        public const byte NODEP_CODE_GROUND_ELEVATION = 0x14;

        /// <summary>
        /// HAMMER Node Property Enumeration - Init Value.
        /// </summary>
        public const byte NODEP_CODE_INIT_VALUE = 0x09;

        /// <summary>
        /// HAMMER Node Property Enumeration - Time Values.
        /// </summary>
        public const byte NODEP_CODE_TIME_VALUES = 0x0A;

        /// <summary>
        /// HAMMER Node Property Enumeration - Diameter.
        /// </summary>
        public const byte NODEP_CODE_DIAMETER = 0x0B;

        /// <summary>
        /// HAMMER Node Property Enumeration - Diameter Of Orifice Or Throat.
        /// </summary>
        public const byte NODEP_CODE_DIAM_OF_ORIFICE_OR_THROAT = 0x0C;

        /// <summary>
        /// HAMMER Node Property Enumeration - Diameter Of Cover Opening.
        /// </summary>
        public const byte NODEP_CODE_DIAM_OF_COVER_OPENING = 0x0D;

        /// <summary>
        /// HAMMER Node Property Enumeration - Threshold Pressure.
        /// </summary>
        public const byte NODEP_CODE_THRESHOLD_PRESSURE = 0x0E;

        /// <summary>
        /// HAMMER Node Property Enumeration - Ratio Losses.
        /// </summary>
        public const byte NODEP_CODE_RATIO_LOSSES = 0x0F;

        /// <summary>
        /// HAMMER Node Property Enumeration - Head Loss Coeff.
        /// </summary>
        public const byte NODEP_CODE_HEAD_LOSS_COEFF = 0x10;

        /// <summary>
        /// HAMMER Node Property Enumeration - Operating Time.
        /// </summary>
        public const byte NODEP_CODE_OPERATING_TIME = 0x11;

        /// <summary>
        /// HAMMER Node Property Enumeration - Initial Water Level.
        /// </summary>
        public const byte NODEP_CODE_INIT_WATER_LEVEL = 0x12;

        /// <summary>
        /// HAMMER Node Property Enumeration - Pipe Length.
        /// </summary>
        public const byte NODEP_CODE_PIPE_LENGTH = 0x13;

        /// <summary>
        /// HAMMER Node Property Enumeration - Diam Of Vertical Shaft.
        /// </summary>
        public const byte NODEP_CODE_DIAM_OF_VERTICAL_SHAFT = 0x15;

        /// <summary>
        /// HAMMER Node Property Enumeration - Initial Volume Of Gas.
        /// </summary>
        public const byte NODEP_CODE_INIT_VOL_OF_GAS = 0x16;

        /// <summary>
        /// HAMMER Node Property Enumeration - Elevation Of Orifice.
        /// </summary>
        public const byte NODEP_CODE_ELEV_OF_ORIFICE = 0x17;

        /// <summary>
        /// HAMMER Node Property Enumeration - Crest Elevation.
        /// </summary>
        public const byte NODEP_CODE_CREST_ELEVATION = 0x18;

        /// <summary>
        /// HAMMER Node Property Enumeration - Exponent.
        /// </summary>
        public const byte NODEP_CODE_EXPONENT = 0x19;

        /// <summary>
        /// HAMMER Node Property Enumeration - Operating Rule.
        /// </summary>
        public const byte NODEP_CODE_OPERATING_RULE = 0x1A;

        /// <summary>
        /// HAMMER Node Property Enumeration - Rating Curve.
        /// </summary>
        public const byte NODEP_CODE_RATING_CURVE = 0x1B;

        /// <summary>
        /// HAMMER Node Property Enumeration - Time Delay.
        /// </summary>
        public const byte NODEP_CODE_TIME_DELAY = 0x1C;

        /// <summary>
        /// HAMMER Node Property Enumeration - Time Of Operating.
        /// </summary>
        public const byte NODEP_CODE_TIME_OF_OPERATING = 0x1D;

        /// <summary>
        /// HAMMER Node Property Enumeration - Upstream Pipe.
        /// </summary>
        public const byte NODEP_CODE_UPSTREAM_PIPE = 0x1E;

        /// <summary>
        /// HAMMER Node Property Enumeration - Pipe.
        /// </summary>
        public const byte NODEP_CODE_PIPE = 0x1F;

        /// <summary>
        /// HAMMER Node Property Enumeration - Flow Direction.
        /// </summary>
        public const byte NODEP_CODE_FLOW_DIRECTION = 0x20;

        /// <summary>
        /// HAMMER Node Property Enumeration - Discharge Coeff At Full Opening.
        /// </summary>
        public const byte NODEP_CODE_DISCH_COEFF_AT_FULL_OPENING = 0x21;

        /// <summary>
        /// HAMMER Node Property Enumeration - Valve Type.
        /// </summary>
        public const byte NODEP_CODE_VALVE_TYPE = 0x22;

        /// <summary>
        /// HAMMER Node Property Enumeration - Closes Or Opens.
        /// </summary>
        public const byte NODEP_CODE_CLOSES_OR_OPENS = 0x23;

        /// <summary>
        /// HAMMER Node Property Enumeration - Initial Closure.
        /// </summary>
        public const byte NODEP_CODE_INIT_CLOSURE = 0x24;

        /// <summary>
        /// HAMMER Node Property Enumeration - Final Closure.
        /// </summary>
        public const byte NODEP_CODE_FINAL_CLOSURE = 0x25;

        /// <summary>
        /// HAMMER Node Property Enumeration - Time Of Operation.
        /// </summary>
        public const byte NODEP_CODE_TIME_OF_OPERATION = 0x26;

        /// <summary>
        /// HAMMER Node Property Enumeration - Time To Close.
        /// </summary>
        public const byte NODEP_CODE_TIME_TO_CLOSE = 0x27;

        /// <summary>
        /// HAMMER Node Property Enumeration - Residual Volume.
        /// </summary>
        public const byte NODEP_CODE_RESIDUAL_VOL = 0x28;

        /// <summary>
        /// HAMMER Node Property Enumeration - Outflow Diameter.
        /// </summary>
        public const byte NODEP_CODE_OUTFLOW_DIAMETER = 0x29;

        /// <summary>
        /// HAMMER Node Property Enumeration - Inflow Diameter.
        /// </summary>
        public const byte NODEP_CODE_INFLOW_DIAMETER = 0x2A;

        /// <summary>
        /// HAMMER Node Property Enumeration - SRV Diameter.
        /// </summary>
        public const byte NODEP_CODE_SRV_DIAMETER = 0x2B;

        /// <summary>
        /// HAMMER Node Property Enumeration - SRV Threshold Pressure.
        /// </summary>
        public const byte NODEP_CODE_SRV_THRESHOLD_PRESSURE = 0x2C;

        /// <summary>
        /// HAMMER Node Property Enumeration - SRV Spring Constant.
        /// </summary>
        public const byte NODEP_CODE_SRV_SPRING_CONST = 0x2D;

        /// <summary>
        /// HAMMER Node Property Enumeration - SAV Diameter.
        /// </summary>
        public const byte NODEP_CODE_SAV_DIAMETER = 0x2E;

        /// <summary>
        /// HAMMER Node Property Enumeration - SAV Threshold Pressure.
        /// </summary>
        public const byte NODEP_CODE_SAV_THRESHOLD_PRESSURE = 0x2F;

        /// <summary>
        /// HAMMER Node Property Enumeration - SAV Type.
        /// </summary>
        public const byte NODEP_CODE_SAV_TYPE = 0x30;

        /// <summary>
        /// HAMMER Node Property Enumeration - SAV Fully Open Time.
        /// </summary>
        public const byte NODEP_CODE_SAV_FULLY_OPEN_TIME = 0x31;

        /// <summary>
        /// HAMMER Node Property Enumeration - SAV Closing Time.
        /// </summary>
        public const byte NODEP_CODE_SAV_CLOSING_TIME = 0x32;

        /// <summary>
        /// HAMMER Node Property Enumeration - SAV CV At Full Opening.
        /// </summary>
        public const byte NODEP_CODE_SAV_CV_AT_FULL_OPENING = 0x33;

        /// <summary>
        /// HAMMER Node Property Enumeration - SAV Opening Time.
        /// </summary>
        public const byte NODEP_CODE_SAV_OPENING_TIME = 0x34;

        /// <summary>
        /// HAMMER Node Property Enumeration - Elevation Of Top Of Tank.
        /// </summary>
        public const byte NODEP_CODE_ELEV_OF_TOP_OF_TANK = 0x35;

        /// <summary>
        /// HAMMER Node Property Enumeration - Check Valve Installed.
        /// </summary>
        public const byte NODEP_CODE_CHECK_VALVE_INSTALLED = 0x36;

        /// <summary>
        /// HAMMER Node Property Enumeration - Weir Coefficient.
        /// </summary>
        public const byte NODEP_CODE_WEIR_COEFF = 0x37;

        /// <summary>
        /// HAMMER Node Property Enumeration - Exponent In Gas Law.
        /// </summary>
        public const byte NODEP_CODE_EXPONENT_IN_GAS_LAW = 0x38;

        /// <summary>
        /// HAMMER Node Property Enumeration - Bladder.
        /// </summary>
        public const byte NODEP_CODE_BLADDER = 0x39;

        /// <summary>
        /// HAMMER Node Property Enumeration - Tank Volume.
        /// </summary>
        public const byte NODEP_CODE_TANK_VOLUME = 0x3A;

        /// <summary>
        /// HAMMER Node Property Enumeration - Preset Pressure.
        /// </summary>
        public const byte NODEP_CODE_PRESET_PRESSURE = 0x3B;

        /// <summary>
        /// HAMMER Node Property Enumeration - Constant Of Specific Speed.
        /// </summary>
        public const byte NODEP_CODE_SPECIFIC_SPEED = 0x3C;

        /// <summary>
        /// HAMMER Node Property Enumeration - Reverse Spin.
        /// </summary>
        public const byte NODEP_CODE_REVERSE_SPIN = 0x3D;

        /// <summary>
        /// HAMMER Node Property Enumeration - Percent Efficiency.
        /// </summary>
        public const byte NODEP_CODE_PERCENT_EFFICIENCY = 0x3E;

        /// <summary>
        /// HAMMER Node Property Enumeration - Inertia Of The Pump And Motor.
        /// </summary>
        public const byte NODEP_CODE_INERTIA_OF_PUMP_AND_MOTOR = 0x3F;

        /// <summary>
        /// HAMMER Node Property Enumeration - Rotational Speed.
        /// </summary>
        public const byte NODEP_CODE_ROTATIONAL_SPEED = 0x40;

        /// <summary>
        /// HAMMER Node Property Enumeration - Nominal Head.
        /// </summary>
        public const byte NODEP_CODE_NOMINAL_HEAD = 0x41;

        /// <summary>
        /// HAMMER Node Property Enumeration - Pump Curve.
        /// </summary>
        public const byte NODEP_CODE_PUMP_CURVE = 0x42;

        /// <summary>
        /// HAMMER Node Property Enumeration - Control Variable.
        /// </summary>
        public const byte NODEP_CODE_CONTROL_VARIABLE = 0x43;

        /// <summary>
        /// HAMMER Node Property Enumeration - Nominal Percent Efficiency.
        /// </summary>
        public const byte NODEP_CODE_NOMINAL_PERCENT_EFFICIENCY = 0x44;

        /// <summary>
        /// HAMMER Node Property Enumeration - Nominal Speed.
        /// </summary>
        public const byte NODEP_CODE_NOMINAL_SPEED = 0x45;

        /// <summary>
        /// HAMMER Node Property Enumeration - Time Lag For Wicket Gate.
        /// </summary>
        public const byte NODEP_CODE_TIME_LAG_FOR_WICKET_GATE = 0x46;

        /// <summary>
        /// HAMMER Node Property Enumeration - Moment Of Inertia.
        /// </summary>
        public const byte NODEP_CODE_MOMENT_OF_INERTIA = 0x47;

        /// <summary>
        /// HAMMER Node Property Enumeration - Diameter Of External Riser.
        /// </summary>
        public const byte NODEP_CODE_DIAM_OF_EXTERNAL_RISER = 0x48;

        /// <summary>
        /// HAMMER Node Property Enumeration - Diameter Of Internal Riser.
        /// </summary>
        public const byte NODEP_CODE_DIAM_OF_INTERNAL_RISER = 0x49;

        /// <summary>
        /// HAMMER Node Property Enumeration - Elevation Of Junction Of Risers.
        /// </summary>
        public const byte NODEP_CODE_ELEV_OF_JUNCTION_OF_RISERS = 0x4A;

        /// <summary>
        /// HAMMER Node Property Enumeration - Elevation Of Top Of Base.
        /// </summary>
        public const byte NODEP_CODE_ELEV_OF_TOP_OF_BASE = 0x4B;

        /// <summary>
        /// HAMMER Node Property Enumeration - Elevation Of Top Of Riser.
        /// </summary>
        public const byte NODEP_CODE_ELEV_OF_TOP_OF_RISER = 0x4C;

        /// <summary>
        /// HAMMER Node Property Enumeration - Elevation Of Tank Bottom.
        /// </summary>
        public const byte NODEP_CODE_ELEV_OF_TANK_BOTTOM = 0x4D;

        /// <summary>
        /// HAMMER Node Property Enumeration - Equiv Diam of Tank At Bottom.
        /// </summary>
        public const byte NODEP_CODE_EQUIV_DIAM_TANK_BOTTOM = 0x4E;

        /// <summary>
        /// HAMMER Node Property Enumeration - Equiv Diam of Tank At Top.
        /// </summary>
        public const byte NODEP_CODE_EQUIV_DIAM_TANK_TOP = 0x4F;

        /// <summary>
        /// HAMMER Node Property Enumeration - Tank Geometry.
        /// </summary>
        public const byte NODEP_CODE_TANK_GEOMETRY = 0x50;

        /// <summary>
        /// HAMMER Node Property Enumeration - Valve Characteristics.
        /// </summary>
        public const byte NODEP_CODE_VALVE_CHARACTERISTICS = 0x51;

        /// <summary>
        /// HAMMER Node Property Enumeration - Control Type.
        /// </summary>
        public const byte NODEP_CODE_CONTROL_TYPE = 0x52;

        /// <summary>
        /// HAMMER Node Property Enumeration - Control Status.
        /// </summary>
        public const byte NODEP_CODE_CONTROL_STATUS = 0x53;

        /// <summary>
        /// HAMMER Node Property Enumeration - Control Setting Head.
        /// </summary>
        public const byte NODEP_CODE_CONTROL_SETTING_HEAD = 0x54;

        /// <summary>
        /// HAMMER Node Property Enumeration - Control Setting Flow.
        /// </summary>
        public const byte NODEP_CODE_CONTROL_SETTING_FLOW = 0x55;

        /// <summary>
        /// HAMMER Node Property Enumeration - Max Head.
        /// </summary>
        public const byte NODEP_CODE_MAX_HEAD = 0x56;

        /// <summary>
        /// HAMMER Node Property Enumeration - Min Head.
        /// </summary>
        public const byte NODEP_CODE_MIN_HEAD = 0x57;

        /// <summary>
        /// HAMMER Node Property Enumeration - Max Pressure.
        /// </summary>
        public const byte NODEP_CODE_MAX_PRESSURE = 0x58;

        /// <summary>
        /// HAMMER Node Property Enumeration - Min Pressure.
        /// </summary>
        public const byte NODEP_CODE_MIN_PRESSURE = 0x59;

        /// <summary>
        /// HAMMER Node Property Enumeration - Max Vapour Volume
        /// </summary>
        public const byte NODEP_CODE_MAX_VAP_VOL = 0x5A;

        /// <summary>
        /// HAMMER Node Property Enumeration - Max Air Volume
        /// </summary>
        public const byte NODEP_CODE_MAX_AIR_VOL = 0x5B;

        /// <summary>
        /// HAMMER Node Property Enumeration - Head
        /// </summary>
        public const byte NODEP_CODE_INIT_FLOW_HEAD = 0x5C;

        /// <summary>
        /// HAMMER Node Property Enumeration - Amplitude
        /// </summary>
        public const byte NODEP_CODE_AMPLITUDE_HEAD = 0x5D;

        /// <summary>
        /// HAMMER Node Property Enumeration - RATED HEAD
        /// </summary>
        public const byte NODEP_CODE_RATED_HEAD = 0x5E;

        /// <summary>
        /// HAMMER Node Property Enumeration - RATED FLOW
        /// </summary>
        public const byte NODEP_CODE_RATED_FLOW = 0x5F;

        /// <summary>
        /// HAMMER Node Property Enumeration - Operating Case
        /// </summary>
        public const byte NODEP_CODE_OPERATING_CASE = 0x60;

        /// <summary>
        /// HAMMER Node Property Enumeration - Electrical Torque
        /// </summary>
        public const byte NODEP_CODE_ELECTRICAL_TORQUE = 0x61;

        /// <summary>
        /// HAMMER Node Property Enumeration - Turbine Speed
        /// </summary>
        public const byte NODEP_CODE_TURBINE_SPEED = 0x62;

        /// <summary>
        /// HAMMER Node Property Enumeration - Previous Preset State
        /// </summary>
        public const byte NODEP_CODE_PREV_PRESET = 0x63;

        /// <summary>
        /// The codes from here down have no description; 0x69 and 0x6A are not assigned in this
        /// list.
        /// </summary>
        public const byte NODEP_CODE_WATER_LEVEL = 0x64;

        public const byte NODEP_CODE_TURBINE_CURVE = 0x65;

        public const byte NODEP_CODE_INITIAL_STATUS = 0x66;

        public const byte NODEP_CODE_NOMINAL_FLOW = 0x67;

        public const byte NODEP_CODE_INITIAL_WATER_LEVEL = 0x68;

        public const byte NODEP_CODE_STEADY_FLOW = 0x6B;

        public const byte NODEP_CODE_STEADY_HEAD = 0x6C;

        /// <summary>
        /// HAMMER Block Type Enumeration - Output.
        /// </summary>
        public const byte HAMMER_OUTPUT = 0x04;

        /// <summary>
        /// HAMMER Node Data Label Enumeration - Index.
        /// </summary>
        public const byte NODE_INDEX = 0x01;

        /// <summary>
        /// HAMMER Node Data Label Enumeration - Label.
        /// </summary>
        public const byte NODE_LABEL = 0x02;

        /// <summary>
        /// HAMMER Node Data Label Enumeration - Category.
        /// </summary>
        public const byte NODE_CATEGORY = 0x03;

        /// <summary>
        /// HAMMER Node Data Label Enumeration - Type.
        /// </summary>
        public const byte NODE_TYPE = 0x04;

        /// <summary>
        /// HAMMER Node Data Label Enumeration - Elevation.
        /// </summary>
        public const byte NODE_ELEVATION = 0x05;

        /// <summary>
        /// HAMMER Node Data Label Enumeration - X.
        /// </summary>
        public const byte NODE_X = 0x06;

        /// <summary>
        /// HAMMER Node Data Label Enumeration - Y.
        /// </summary>
        public const byte NODE_Y = 0x07;

        /// <summary>
        /// HAMMER Node Data Label Enumeration - Branch Pipes.
        /// </summary>
        public const byte NODE_BRANCH_PIPES = 0x08;

        /// <summary>
        /// HAMMER Node Data Label Enumeration - Vapour Pressure.
        /// </summary>
        public const byte NODE_VAPOUR_PRESSURE = 0x09;

        /// <summary>
        /// HAMMER Node Data Label Enumeration - Maximum Volume.
        /// </summary>
        public const byte NODE_MAXIMUM_VOLUME = 0x0A;

        /// <summary>
        /// HAMMER Node Data Label Enumeration - Volume Type.
        /// </summary>
        public const byte NODE_VOLUME_TYPE = 0x0B;

        /// <summary>
        /// HAMMER Node Data Label Enumeration - Node Code.
        /// </summary>
        public const byte NODE_CODE = 0x0C;

        /// <summary>
        /// HAMMER Pipe Data Label Enumeration - Index.
        /// </summary>
        public const byte PIPE_INDEX = 0x01;

        /// <summary>
        /// HAMMER Pipe Data Label Enumeration - Label.
        /// </summary>
        public const byte PIPE_LABEL = 0x02;

        /// <summary>
        /// HAMMER Pipe Data Label Enumeration - Low Node.
        /// </summary>
        public const byte PIPE_LOW_NODE = 0x03;

        /// <summary>
        /// HAMMER Pipe Data Label Enumeration - High Node.
        /// </summary>
        public const byte PIPE_HIGH_NODE = 0x04;

        /// <summary>
        /// HAMMER Pipe Data Label Enumeration - Length.
        /// </summary>
        public const byte PIPE_LENGTH = 0x05;

        /// <summary>
        /// HAMMER Pipe Data Label Enumeration - Diameter.
        /// </summary>
        public const byte PIPE_DIAMETER = 0x06;

        /// <summary>
        /// HAMMER Pipe Data Label Enumeration - Hw Coef.
        /// </summary>
        public const byte PIPE_HW_COEF = 0x07;

        /// <summary>
        /// HAMMER Pipe Data Label Enumeration - Smooth Coef.
        /// </summary>
        public const byte PIPE_SMOOTH_COEF = 0x08;

        /// <summary>
        /// HAMMER Pipe Data Label Enumeration - Wave Speed.
        /// </summary>
        public const byte PIPE_WAVE_SPEED = 0x09;

        /// <summary>
        /// HAMMER Pipe Data Label Enumeration - Subdivs.
        /// </summary>
        public const byte PIPE_SUBDIVS = 0x0A;

        /// <summary>
        /// HAMMER Pipe Data Label Enumeration - Velocity.
        /// </summary>
        public const byte PIPE_VELOCITY = 0x0B;

        /// <summary>
        /// HAMMER Pipe Data Label Enumeration - Check Valve.
        /// </summary>
        public const byte PIPE_CHECK_VALVE = 0x0C;

        /// <summary>
        /// HAMMER Pipe Data Label Enumeration - Wave Speed Adjustment.
        /// </summary>
        public const byte PIPE_WAVE_SPEED_ADJUSTMENT = 0x0D;

        /// <summary>
        /// HAMMER Pipe Data Label Enumeration - Length Adjustment.
        /// </summary>
        public const byte PIPE_LENGTH_ADJUSTMENT = 0x0E;

        /// <summary>
        /// HAMMER Endpoint Label Enumeration - Pipe.
        /// </summary>
        public const byte ENDPOINT_PIPE = 0x01;

        /// <summary>
        /// HAMMER Endpoint Label Enumeration - Node.
        /// </summary>
        public const byte ENDPOINT_NODE = 0x02;

        /// <summary>
        /// HAMMER Endpoint Label Enumeration - Initial Head Measurement.
        /// </summary>
        public const byte ENDPOINT_INIT_HEAD = 0x03;

        /// <summary>
        /// HAMMER Endpoint Label Enumeration - Maximum Pressure.
        /// </summary>
        public const byte ENDPOINT_MAX_PRESSURE = 0x04;

        /// <summary>
        /// HAMMER Endpoint Label Enumeration - Minimum Pressure.
        /// </summary>
        public const byte ENDPOINT_MIN_PRESSURE = 0x05;

        /// <summary>
        /// HAMMER Endpoint Label Enumeration - Upsurge Ratio Indicator.
        /// </summary>
        public const byte ENDPOINT_UPSURGE_RATIO = 0x06;

        /// <summary>
        /// HAMMER Sub-Bock Type Enumeration - System.
        /// </summary>
        public const byte HAMMER_T1_SYSTEM = 0x01;

        /// <summary>
        /// HAMMER Sub-Bock Type Enumeration - Nodes.
        /// </summary>
        public const byte HAMMER_T2_NODES = 0x02;

        /// <summary>
        /// HAMMER Sub-Bock Type Enumeration - Pipes.
        /// </summary>
        public const byte HAMMER_T3_PIPES = 0x03;

        /// <summary>
        /// HAMMER Sub-Bock Type Enumeration - Endpoints.
        /// </summary>
        public const byte HAMMER_T4_ENDPOINTS = 0x04;

        /// <summary>
        /// HAMMER Sub-Bock Type Enumeration - Paths.
        /// </summary>
        public const byte HAMMER_T5_PATHS = 0x05;

        /// <summary>
        /// HAMMER Sub-Bock Type Enumeration - Histories.
        /// </summary>
        public const byte HAMMER_T6_HISTORIES = 0x06;

        /// <summary>
        /// HAMMER Sub-Bock Type Enumeration - Points.
        /// </summary>
        public const byte HAMMER_T7_POINTS = 0x07;

        /// <summary>
        /// HAMMER Sub-Bock Type Enumeration - Animation.
        /// </summary>
        public const byte HAMMER_T10_ANIMATION = 0x08;

        /// <summary>
        /// HAMMER Sub-Bock Type Enumeration - Force Histories.
        /// </summary>
        public const byte HAMMER_T11_FHISTORIES = 0x09;

        /// <summary>
        /// HAMMER Sub-Bock Type Enumeration - Force Maximum Histories.
        /// </summary>
        public const byte HAMMER_T12_FMAXHISTORIES = 0x0A;

        /// <summary>
        /// HAMMER File Name Label.
        /// </summary>
        public const byte HAMMER_FILE_NAME = 0x32;

        /// <summary>
        /// HAMMER Units Type Label.
        /// </summary>
        public const byte HAMMER_UNITS = 0x64;

        /// <summary>
        /// HAMMER System Data Block Type Enumeration.
        /// </summary>
        public const byte HAMMER_SYSTEM_DATA = 0x01;

        /// <summary>
        /// HAMMER Node Data Block Type Enumeration.
        /// </summary>
        public const byte HAMMER_NODE_DATA = 0x01;

        /// <summary>
        /// HAMMER Pipe Data Block Type Enumeration.
        /// </summary>
        public const byte HAMMER_PIPE_DATA = 0x01;

        /// <summary>
        /// HAMMER Endpoint Data Block Type Enumeration.
        /// </summary>
        public const byte HAMMER_ENDPOINT_DATA = 0x01;

        /// <summary>
        /// HAMMER Path Data Block Type Enumeration.
        /// </summary>
        public const byte HAMMER_PATH_DATA = 0x01;

        /// <summary>
        /// HAMMER History Data Block Type Enumeration.
        /// </summary>
        public const byte HAMMER_HISTORY_DATA = 0x01;

        /// <summary>
        /// HAMMER Force History Data Block Type Enumeration.
        /// </summary>
        public const byte HAMMER_FORCE_HISTORY_DATA = 0x01;

        /// <summary>
        /// HAMMER Animation Data Block Type Enumeration.
        /// </summary>
        public const byte HAMMER_ANIMATION_DATA = 0x01;

        /// <summary>
        ///  HAMMER Path Label Enumeration - Label.
        /// </summary>
        public const byte PATH_LABEL = 0x01;

        /// <summary>
        ///  HAMMER Path Label Enumeration - Point Data.
        /// </summary>
        public const byte PATH_POINT_DATA = 0x02;

        /// <summary>
        ///  HAMMER Path Point Data Label Enumeration - Pipe.
        /// </summary>
        public const byte PATH_POINT_PIPE = 0x01;

        /// <summary>
        /// HAMMER Path Point Data Label Enumeration - Node.
        /// </summary>
        public const byte PATH_POINT_NODE = 0x02;

        /// <summary>
        /// HAMMER Path Point Data Label Enumeration - Distance.
        /// </summary>
        public const byte PATH_POINT_DISTANCE = 0x03;

        /// <summary>
        /// HAMMER Path Point Data Label Enumeration - Elevation.
        /// </summary>
        public const byte PATH_POINT_ELEVATION = 0x04;

        /// <summary>
        /// HAMMER Path Point Data Label Enumeration - Initial Head.
        /// </summary>
        public const byte PATH_POINT_INIT_HEAD = 0x05;

        /// <summary>
        /// HAMMER Path Point Data Label Enumeration - Maximum Head.
        /// </summary>
        public const byte PATH_POINT_MAX_HEAD = 0x06;

        /// <summary>
        /// HAMMER Path Point Data Label Enumeration - Minimum Head.
        /// </summary>
        public const byte PATH_POINT_MIN_HEAD = 0x07;

        /// <summary>
        /// HAMMER Path Point Data Label Enumeration - Maximum Volume.
        /// </summary>
        public const byte PATH_POINT_MAX_VOLUME = 0x08;

        /// <summary>
        /// HAMMER Path Point Data Label Enumeration - Vapour Pressure.
        /// </summary>
        public const byte PATH_POINT_VAPOUR_PRESSURE = 0x09;

        /// <summary>
        /// HAMMER Path Point Data Label Enumeration - Version 2 Node.
        /// </summary>
        public const byte PATH_POINT_NODE_V2 = 0x0A;

        /// <summary>
        /// HAMMER Key Label Enumeration - Key.
        /// </summary>
        public const byte HAMMER_KEY = 0x01;

        /// <summary>
        /// HAMMER Key Label Enumeration - Value.
        /// </summary>
        public const byte HAMMER_VAL = 0x02;

        /// <summary>
        /// HAMMER History Label Enumeration - Pipe
        /// </summary>
        public const byte HISTORY_PIPE = 0x01;

        /// <summary>
        /// HAMMER History Label Enumeration - Node
        /// </summary>
        public const byte HISTORY_NODE = 0x02;

        /// <summary>
        /// HAMMER History Label Enumeration - Time Step
        /// </summary>
        public const byte HISTORY_TIME_STEP = 0x03;

        /// <summary>
        /// HAMMER History Time Step Label Enumeration - Time.
        /// </summary>
        public const byte HISTORY_TIMESTEP_TIME = 0x01;

        /// <summary>
        /// HAMMER History Time Step Label Enumeration - Flow.
        /// </summary>
        public const byte HISTORY_TIMESTEP_FLOW = 0x02;

        /// <summary>
        /// HAMMER History Time Step Label Enumeration - Head.
        /// </summary>
        public const byte HISTORY_TIMESTEP_HEAD = 0x03;

        /// <summary>
        /// HAMMER History Time Step Label Enumeration - Volume.
        /// </summary>
        public const byte HISTORY_TIMESTEP_VOLUME = 0x04;

        /// <summary>
        /// HAMMER Point Data Label Enumeration - Point.
        /// </summary>
        public const byte POINT_DATA = 0x01;

        /// <summary>
        /// HAMMER Point Label Enumeration - Number of Pipes.
        /// </summary>
        public const byte POINT_NUM_PIPES = 0x02;

        /// <summary>
        /// HAMMER Point Label Enumeration - Pipe.
        /// </summary>
        public const byte POINTS_PIPE = 0x01;

        /// <summary>
        /// HAMMER Point Label Enumeration - Node.
        /// </summary>
        public const byte POINTS_NODE = 0x02;

        /// <summary>
        /// HAMMER Point Label Enumeration - Elevation.
        /// </summary>
        public const byte POINTS_ELEVATION = 0x03;

        /// <summary>
        /// HAMMER Point Label Enumeration - Maximum Head.
        /// </summary>
        public const byte POINTS_MAX_HEAD = 0x04;

        /// <summary>
        /// HAMMER Point Label Enumeration - Minimum Head.
        /// </summary>
        public const byte POINTS_MIN_HEAD = 0x05;

        /// <summary>
        /// HAMMER Point Label Enumeration - Maximum Volume.
        /// </summary>
        public const byte POINTS_MAX_VOLUME = 0x06;

        /// <summary>
        /// HAMMER Point Label Enumeration - Volume Type.
        /// </summary>
        public const byte POINTS_VOLUME_TYPE = 0x07;

        /// <summary>
        /// HAMMER Point Label Enumeration - Current Volume.
        /// </summary>
        public const byte POINTS_CURRENT_VOLUME = 0x08;

        /// <summary>
        /// HAMMER Point Label Enumeration - Collapses.
        /// </summary>
        public const byte POINTS_COLLAPSES = 0x09;

        /// <summary>
        /// HAMMER Point Label Enumeration - Vapour Pressure.
        /// </summary>
        public const byte POINTS_VAPOUR_PRESSURE = 0x0A;

        /// <summary>
        /// HAMMER Point Label Enumeration - X.
        /// </summary>
        public const byte POINTS_X = 0x0B;

        /// <summary>
        /// HAMMER Point Label Enumeration - Y.
        /// </summary>
        public const byte POINTS_Y = 0x0C;

        /// <summary>
        /// HAMMER Point Label Enumeration - Maximum Flow.
        /// </summary>
        public const byte POINTS_MAX_FLOW = 0x0D;

        /// <summary>
        /// HAMMER Point Label Enumeration - Minimum Flow.
        /// </summary>
        public const byte POINTS_MIN_FLOW = 0x0E;

        /// <summary>
        /// HAMMER Point Label Enumeration - Distance from Path Origin.
        /// </summary>
        public const byte POINTS_DISTANCE = 0x0F;

        /// <summary>
        /// HAMMER Point Label Enumeration - Head.
        /// </summary>
        public const byte POINTS_INIT_HEAD = 0x10;

        /// <summary>
        /// HAMMER Point Label Enumeration - Maximum Velocity.
        /// </summary>
        public const byte POINTS_MAX_VELOCITY = 0x11;

        /// <summary>
        /// HAMMER Point Label Enumeration - Minimum Velocity.
        /// </summary>
        public const byte POINTS_MIN_VELOCITY = 0x12;

        /// <summary>
        /// HAMMER Point Label Enumeration - Maximum Pressure.
        /// </summary>
        public const byte POINTS_MAX_PRESSURE = 0x13;

        /// <summary>
        /// HAMMER Point Label Enumeration - Minimum Pressure.
        /// </summary>
        public const byte POINTS_MIN_PRESSURE = 0x14;

        /// <summary>
        /// HAMMER Point Label Enumeration - Num Points.
        /// </summary>
        public const byte POINTS_NUM_POINTS = 0x15;

        /// <summary>
        /// HAMMER Point Label Enumeration - Initial Pressure.
        /// </summary>
        public const byte POINTS_INIT_PRESSURE = 0x16;

        /// <summary>
        /// HAMMER Point Label Enumeration - Version 2 Node.
        /// </summary>
        public const byte POINTS_NODE_V2 = 0x17;

        /// <summary>
        /// HAMMER Force History Label Enumeration - Time Step
        /// </summary>
        public const byte FORCE_HISTORY_TIME_STEP = 0x01;

        /// <summary>
        /// HAMMER Force History Label Enumeration - Node
        /// </summary>
        public const byte FORCE_HISTORY_NODE = 0x02;

        /// <summary>
        /// HAMMER Force History Time Step Label Enumeration - Time.
        /// </summary>
        public const byte FORCE_HISTORY_TIMESTEP_TIME = 0x01;

        /// <summary>
        /// HAMMER Force History Time Step Label Enumeration - X.
        /// </summary>
        public const byte FORCE_HISTORY_TIMESTEP_X = 0x02;

        /// <summary>
        /// HAMMER Force History Time Step Label Enumeration - Y.
        /// </summary>
        public const byte FORCE_HISTORY_TIMESTEP_Y = 0x03;

        /// <summary>
        /// HAMMER Force History Time Step Label Enumeration - Z.
        /// </summary>
        public const byte FORCE_HISTORY_TIMESTEP_Z = 0x04;

        /// <summary>
        /// HAMMER Force History Time Step Label Enumeration - Magnitude.
        /// </summary>
        public const byte FORCE_HISTORY_TIMESTEP_MAGNITUDE = 0x05;

        /// <summary>
        /// HAMMER Animation Label Enumeration - Time.
        /// </summary>
        public const byte ANIMATION_TIME = 0x01;

        /// <summary>
        /// HAMMER Animation Label Enumeration - PointData.
        /// </summary>
        public const byte ANIMATION_POINT_DATA = 0x02;

        /// <summary>
        /// HAMMER Point Animation Label Enumeration - Pipe.
        /// </summary>
        public const byte POINT_ANIMATION_PIPE = 0x01;

        /// <summary>
        /// HAMMER Point Animation Label Enumeration - Node.
        /// </summary>
        public const byte POINT_ANIMATION_NODE = 0x02;

        /// <summary>
        /// HAMMER Point Animation Label Enumeration - Flow.
        /// </summary>
        public const byte POINT_ANIMATION_FLOW = 0x03;

        /// <summary>
        /// HAMMER Point Animation Label Enumeration - Head.
        /// </summary>
        public const byte POINT_ANIMATION_HEAD = 0x04;

        /// <summary>
        /// HAMMER Point Animation Label Enumeration - Volume.
        /// </summary>
        public const byte POINT_ANIMATION_VOLUME = 0x05;

        /// <summary>
        /// HAMMER Point Animation Label Enumeration - Version 2 Node.
        /// </summary>
        public const byte POINT_ANIMATION_NODE_V2 = 0x06;

        /// <summary>
        /// HAMMER Unit Data Block Type Enumeration.
        /// </summary>
        public const byte UNIT_DATA = 0x01;

        /// <summary>
        /// HAMMER Unit Data Label Enumeration - System.
        /// </summary>
        public const byte UNIT_SYSTEM = 0x02;

        /// <summary>
        /// HAMMER Unit Data Label Enumeration - Type.
        /// </summary>
        public const byte UNITS_TYPE = 0x01;

        /// <summary>
        /// HAMMER Unit Data Label Enumeration - Index.
        /// </summary>
        public const byte UNITS_INDEX = 0x02;

        /// <summary>
        /// HAMMER Unit Data Label Enumeration - Prec.
        /// </summary>
        public const byte UNITS_PREC = 0x03;

        /// <summary>
        /// HAMMER Unit Data Label Enumeration - SciFi.
        /// </summary>
        public const byte UNITS_SCI_FI = 0x04;
    }
}
