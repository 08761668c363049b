/* Data layouts of the stand-in for the engine GalriRio (see galririo.c): the structures the program passes
 * by pointer (UTF-16 strings, sequential layout as the BelraNex classes) and the byte streams it writes and reads
 * (BinaryWriter/BinaryReader order of the BelraNex ToData/FromData methods: little-endian numbers, strings as a
 * 7-bit encoded length and UTF-8 bytes, arrays as a 32-bit count and the elements). */
#ifndef GALRIRIO_H
#define GALRIRIO_H
#include <stdint.h>
#include <string.h>

#define GR_STR 272

typedef struct { const uint8_t *p; int n, pos, bad; } rd_t;
typedef struct { uint8_t *p; int cap, pos; } wr_t;

static void rd_raw(rd_t *r, void *v, int k)
{
    if (r->bad || r->pos + k > r->n) { r->bad = 1; memset(v, 0, k); return; }
    memcpy(v, r->p + r->pos, k); r->pos += k;
}
static int32_t rd_i32(rd_t *r) { int32_t v; rd_raw(r, &v, 4); return v; }
static double rd_f64(rd_t *r) { double v; rd_raw(r, &v, 8); return v; }
static float rd_f32(rd_t *r) { float v; rd_raw(r, &v, 4); return v; }
static uint8_t rd_u8(rd_t *r) { uint8_t v; rd_raw(r, &v, 1); return v; }
static void rd_str(rd_t *r, char *d, int size)
{
    int len = 0, shift = 0, i;
    uint8_t b;
    do { b = rd_u8(r); len |= (b & 0x7f) << shift; shift += 7; } while ((b & 0x80) && shift < 35 && !r->bad);
    if (len < 0 || r->pos + len > r->n) { r->bad = 1; len = 0; }
    for (i = 0; i < len; i++) if (d && i < size - 1) d[i] = (char)r->p[r->pos + i];
    if (d) d[len < size - 1 ? len : size - 1] = 0;
    r->pos += len;
}

static void wr_raw(wr_t *w, const void *v, int k)
{
    if (w->pos + k <= w->cap) memcpy(w->p + w->pos, v, k);
    w->pos += k;
}
static void wr_i32(wr_t *w, int32_t v) { wr_raw(w, &v, 4); }
static void wr_f64(wr_t *w, double v) { wr_raw(w, &v, 8); }
static void wr_f32(wr_t *w, float v) { wr_raw(w, &v, 4); }
static void wr_u8(wr_t *w, uint8_t v) { wr_raw(w, &v, 1); }
static void wr_str(wr_t *w, const char *s)
{
    uint32_t len = (uint32_t)strlen(s);
    while (len >= 0x80) { wr_u8(w, (uint8_t)(len | 0x80)); len >>= 7; }
    wr_u8(w, (uint8_t)len);
    wr_raw(w, s, (int)strlen(s));
}


typedef struct BNP_Alt_Input {
    uint16_t i_NPath[260];
    uint16_t i_Typ[64];
    uint16_t i_LastTyp[64];
    int32_t i_CC;
    int32_t i_Freq;
    int32_t i_Net;
    int32_t i_Design;
    int32_t i_OpVolt;
} BNP_Alt_Input;

typedef struct BNP_Alt_Output {
    int32_t result;
    int32_t o_Net;
    int32_t o_Design;
    int32_t o_OpVolt;
} BNP_Alt_Output;

typedef struct BNP_Motor_Input {
    uint16_t i_NPath[260];
    uint16_t i_Typ[64];
    int32_t i_CC;
    int32_t i_Freq;
    int32_t i_OpVolt;
} BNP_Motor_Input;

typedef struct BNP_Motor_Output {
    int32_t result;
    int32_t o_Net;
    int32_t o_Design;
} BNP_Motor_Output;

typedef struct BNP_Motors_Input {
    uint16_t i_NPath[260];
    uint16_t i_Typ[64];
    int32_t i_CC;
    int32_t i_Freq;
} BNP_Motors_Input;

typedef struct BNP_Motors_OutputData {
    int32_t o_Net;
    int32_t o_Design;
    int32_t o_OpVolt;
    char o_MotorCode[GR_STR];
} BNP_Motors_OutputData;

typedef struct BNP_Motors_Output {
    int32_t result;
    int32_t o_Standard;
    int32_t n_o_Data; BNP_Motors_OutputData o_Data[32];
} BNP_Motors_Output;

typedef struct BNP_Standard_Input {
    uint16_t i_NPath[260];
    uint16_t i_Typ[64];
    int32_t i_CC;
    int32_t i_Freq;
} BNP_Standard_Input;

typedef struct BNP_Standard_Output {
    int32_t result;
    int32_t o_Net;
    int32_t o_Design;
    int32_t o_OpVolt;
} BNP_Standard_Output;

typedef struct BNP_Sup_Input {
    uint16_t i_NPath[260];
    uint16_t i_Typ[64];
    int32_t i_CC;
    int32_t i_Freq;
    int32_t i_Net;
    int32_t i_Design;
    int32_t i_OpVolt;
} BNP_Sup_Input;

typedef struct BNP_Sup_Output {
    int32_t result;
    uint16_t o_MotorCode[64];
    uint16_t o_VR[64];
    int32_t o_Net;
    int32_t o_Design;
    int32_t o_OpVolt;
} BNP_Sup_Output;

typedef struct BNP_TechData_Input {
    uint16_t i_NPath[260];
    uint16_t i_Typ[64];
    int32_t i_CC;
    int32_t i_Freq;
    int32_t i_Net;
    int32_t i_Design;
    int32_t i_OpVolt;
} BNP_TechData_Input;

typedef struct BNP_TechData_Output {
    int32_t result;
    float o_WC;
} BNP_TechData_Output;

typedef struct BNP_TechDataS_Input {
    uint16_t i_NPath[260];
    uint16_t i_Typ[64];
    int32_t i_CC;
    int32_t i_Freq;
    int32_t i_Net;
    int32_t i_Design;
    int32_t i_OpVolt;
} BNP_TechDataS_Input;

typedef struct BNP_TechDataS_Output {
    int32_t result;
    uint16_t o_VR[64];
    uint16_t o_SCy[64];
    uint16_t o_SCyy[64];
    uint16_t o_WC[64];
    uint16_t o_MCC[64];
    uint16_t o_RLA14[64];
    uint16_t o_RLA15[64];
    int32_t o_WR;
} BNP_TechDataS_Output;

typedef struct BNP_Voltage_Input {
    uint16_t i_NPath[260];
    uint16_t i_Typ[64];
    int32_t i_Freq;
} BNP_Voltage_Input;

typedef struct BNP_Voltage_Output {
    int32_t result;
    int32_t o_TVoltAry[64];
} BNP_Voltage_Output;

typedef struct CO2CALC_CO2BoosterDesign_OC {
    int32_t IWT1;
    int32_t FI;
    int32_t OP;
    int32_t Serie;
    int32_t NC;
    int32_t Alt;
    int32_t FCF;
    double dIWT1;
    double QU;
    double T0;
    double TC;
    double TS;
    double TL;
    double TLc;
    double TGC;
    double TN;
    double TDS;
    double MP;
    double AC;
    int32_t n_Typ; char Typ[10][GR_STR];
    int32_t n_Part; float Part[10];
} CO2CALC_CO2BoosterDesign_OC;

typedef struct CO2CALC_CO2BoosterDesign_Ejectors {
    int32_t NE;
    int32_t Serie;
    int32_t OP;
    int32_t n_Ejectors; char Ejectors[10][GR_STR];
} CO2CALC_CO2BoosterDesign_Ejectors;

typedef struct CO2CALC_CO2BoosterDesign_Input {
    char i_NPath[GR_STR];
    int32_t i_System;
    int32_t i_Flags;
    int32_t i_WithLtStage;
    int32_t i_WithPaStage;
    int32_t i_Freq;
    int32_t i_OV;
    int32_t i_FCV;
    uint8_t i_WithEjector;
    int32_t n_i_OC; CO2CALC_CO2BoosterDesign_OC i_OC[3];
    CO2CALC_CO2BoosterDesign_Ejectors EjectorOpCond;
} CO2CALC_CO2BoosterDesign_Input;

typedef struct CO2CALC_CO2Booster_CompData {
    char Typ[GR_STR];
    char VR[GR_STR];
    int32_t FCF;
    int32_t FCFmin;
    int32_t FCFmax;
    int32_t hint1;
    int32_t hint2;
    int32_t hint3;
    double QC;
    double QU;
    double Part;
    double P;
    double I;
    double EN;
    double M;
    double TH;
    double TS;
    double VG;
} CO2CALC_CO2Booster_CompData;

typedef struct CO2CALC_CO2BoosterDesign_SP {
    int32_t Nr1;
    int32_t Nr2;
    double T1;
    double P2;
    double P1;
    double H1;
    double T2;
    double H2;
} CO2CALC_CO2BoosterDesign_SP;

typedef struct CO2CALC_CO2Booster_OutData {
    int32_t NC;
    double QC;
    double QU;
    double Part;
    double P;
    double I;
    double E;
    double M;
    double MFG;
    double TH;
    double PC;
    double TS;
    double MEvap;
    double MCond;
    int32_t n_CompData; CO2CALC_CO2Booster_CompData CompData[10];
    int32_t n_SP; CO2CALC_CO2BoosterDesign_SP SP[32];
} CO2CALC_CO2Booster_OutData;

typedef struct CO2CALC_CO2BoosterDesign_Ejector {
    char Typ[GR_STR];
    double Utilization;
    double PressureLift;
    double MotiveMassflow;
    double SuctionMassflow;
    double EntrainmentRatio;
} CO2CALC_CO2BoosterDesign_Ejector;

typedef struct CO2CALC_CO2BoosterDesign_EjectorData {
    int32_t NE;
    double PressureLift;
    double MotiveMassflow;
    double SuctionMassflow;
    double EntrainmentRatio;
    int32_t n_EjectorData; CO2CALC_CO2BoosterDesign_Ejector EjectorData[10];
} CO2CALC_CO2BoosterDesign_EjectorData;

typedef struct CO2CALC_CO2BoosterDesign_Output {
    int32_t result;
    int32_t o_Err2;
    char o_Err[GR_STR];
    double o_E;
    int32_t n_o_Data; CO2CALC_CO2Booster_OutData o_Data[3];
    CO2CALC_CO2BoosterDesign_EjectorData o_EjectorData;
} CO2CALC_CO2BoosterDesign_Output;

typedef struct CO2CALC_Pressure2Temperature_Input {
    int32_t i_Flags;
    double i_Pressure;
} CO2CALC_Pressure2Temperature_Input;

typedef struct CO2CALC_Pressure2Temperature_Output {
    int32_t result;
    double o_Temperature;
} CO2CALC_Pressure2Temperature_Output;

typedef struct CS_Design_Input {
    uint16_t i_RPath[260];
    uint16_t i_NPath[260];
    uint16_t i_Typ[64];
    uint16_t i_Ref[64];
    int32_t i_Flags;
    int32_t i_Serie;
    int32_t i_CC;
    int32_t i_TM;
    int32_t i_TOC;
    int32_t i_NET;
    int32_t i_DS;
    int32_t i_OV;
    int32_t i_FI;
    int32_t i_FCV;
    int32_t i_FCOF;
    int32_t i_OP;
    double i_Q;
    double i_T0;
    double i_TC;
    double i_TS;
    double i_TL;
    double i_TLC;
    double i_TOL;
    double i_TN;
    float i_CR;
} CS_Design_Input;

typedef struct CS_Design_Output {
    int32_t result;
    int32_t o_Hint1;
    int32_t o_Hint2;
    int32_t o_Hint3;
    uint16_t o_Err[256];
    uint16_t o_T1[64];
    int32_t o_OP1;
    float o_CR1;
    double o_Q1;
    double o_Qmin1;
    double o_Qmax1;
    double o_QU1;
    double o_QN1;
    double o_QC1;
    double o_QH1;
    double o_P1;
    double o_I1;
    double o_COS1;
    double o_E1;
    double o_EN1;
    double o_VG1;
    double o_M1;
    double o_ME1;
    double o_QS1;
    double o_TE1;
    double o_PE1;
    double o_TL1;
    double o_TH1;
    double o_QA1;
    double o_VOL1;
    double o_TOL1;
    double o_TJ1;
    double o_PJ1;
    uint16_t o_T2[64];
    int32_t o_OP2;
    float o_CR2;
    double o_Q2;
    double o_Qmin2;
    double o_Qmax2;
    double o_QU2;
    double o_QN2;
    double o_QC2;
    double o_QH2;
    double o_P2;
    double o_I2;
    double o_COS2;
    double o_E2;
    double o_EN2;
    double o_VG2;
    double o_M2;
    double o_ME2;
    double o_QS2;
    double o_TE2;
    double o_PE2;
    double o_TL2;
    double o_TH2;
    double o_QA2;
    double o_VOL2;
    double o_TOL2;
    double o_TJ2;
    double o_PJ2;
} CS_Design_Output;

typedef struct CS_TechData_Input {
    uint16_t i_Typ[64];
    int32_t i_Flags;
    int32_t i_CC;
    int32_t i_Serie;
    int32_t i_Net;
} CS_TechData_Input;

typedef struct CS_TechData_Output {
    int32_t result;
    double o_PC;
} CS_TechData_Output;

typedef struct ESC_Design_Input {
    uint16_t i_RPath[260];
    uint16_t i_NPath[260];
    uint16_t i_Typ[64];
    uint16_t i_Ref[64];
    int32_t i_Flags;
    int32_t i_Serie;
    int32_t i_CC;
    int32_t i_TM;
    int32_t i_NET;
    int32_t i_DS;
    int32_t i_OV;
    int32_t i_FI;
    int32_t i_FCV;
    int32_t i_FCOF;
    int32_t i_FCMV;
    int32_t i_OP;
    double i_Q;
    double i_T0;
    double i_TC;
    double i_TS;
    double i_TL;
    double i_TLC;
    double i_TN;
    double i_FCF;
    float i_CR;
} ESC_Design_Input;

typedef struct ESC_Design_Output {
    int32_t result;
    int32_t o_Hint1;
    int32_t o_Hint2;
    uint16_t o_Err[256];
    uint16_t o_T1[64];
    int32_t o_FCF1;
    int32_t o_FCFmin1;
    int32_t o_FCFmax1;
    double o_Q1;
    double o_Qmin1;
    double o_Qmax1;
    double o_QU1;
    double o_QN1;
    double o_QC1;
    double o_QH1;
    double o_P1;
    double o_I1;
    double o_COS1;
    double o_E1;
    double o_EN1;
    double o_VG1;
    double o_M1;
    double o_ME1;
    double o_QS1;
    double o_TE1;
    double o_PE1;
    double o_TL1;
    double o_TH1;
    uint16_t o_T2[64];
    int32_t o_FCF2;
    int32_t o_FCFmin2;
    int32_t o_FCFmax2;
    double o_Q2;
    double o_Qmin2;
    double o_Qmax2;
    double o_QU2;
    double o_QN2;
    double o_QC2;
    double o_QH2;
    double o_P2;
    double o_I2;
    double o_COS2;
    double o_E2;
    double o_EN2;
    double o_VG2;
    double o_M2;
    double o_ME2;
    double o_QS2;
    double o_TE2;
    double o_PE2;
    double o_TL2;
    double o_TH2;
} ESC_Design_Output;

typedef struct ESC_TechData_Input {
    uint16_t i_Typ[64];
    int32_t i_CC;
    int32_t i_Serie;
    int32_t i_Net;
} ESC_TechData_Input;

typedef struct ESC_TechData_Output {
    int32_t result;
    double o_PC;
} ESC_TechData_Output;

typedef struct HS_Design_Input {
    uint16_t i_RPath[260];
    uint16_t i_NPath[260];
    uint16_t i_Typ[64];
    uint16_t i_Ref[64];
    int32_t i_Flags;
    int32_t i_CC;
    int32_t i_TM;
    int32_t i_TOC;
    int32_t i_Net;
    int32_t i_DS;
    int32_t i_OV;
    int32_t i_FI;
    int32_t i_FCV;
    int32_t i_FCOF;
    int32_t i_FCMV;
    int32_t i_OP;
    double i_Q;
    double i_T0;
    double i_TC;
    double i_TS;
    double i_TL;
    double i_TLC;
    double i_TOL;
    double i_TN;
    double i_FCF;
    float i_CR;
} HS_Design_Input;

typedef struct HS_Design_Output {
    int32_t result;
    int32_t o_Hint1;
    int32_t o_Hint2;
    uint16_t o_Err[256];
    uint16_t o_T1[64];
    int32_t o_OP1;
    int32_t o_FCF1;
    int32_t o_FCFmin1;
    int32_t o_FCFmax1;
    double o_Q1;
    double o_Qmin1;
    double o_Qmax1;
    double o_QU1;
    double o_QN1;
    double o_QC1;
    double o_QH1;
    double o_P1;
    double o_I1;
    double o_COS1;
    double o_E1;
    double o_EN1;
    double o_VG1;
    double o_M1;
    double o_ME1;
    double o_QS1;
    double o_TE1;
    double o_PE1;
    double o_TL1;
    double o_TH1;
    double o_QA1;
    double o_VOL1;
    double o_TOL1;
    double o_TJ1;
    double o_PJ1;
    uint16_t o_T2[64];
    int32_t o_OP2;
    int32_t o_FCF2;
    int32_t o_FCFmin2;
    int32_t o_FCFmax2;
    double o_Q2;
    double o_Qmin2;
    double o_Qmax2;
    double o_QU2;
    double o_QN2;
    double o_QC2;
    double o_QH2;
    double o_P2;
    double o_I2;
    double o_COS2;
    double o_E2;
    double o_EN2;
    double o_VG2;
    double o_M2;
    double o_ME2;
    double o_QS2;
    double o_TE2;
    double o_PE2;
    double o_TL2;
    double o_TH2;
    double o_QA2;
    double o_VOL2;
    double o_TOL2;
    double o_TJ2;
    double o_PJ2;
} HS_Design_Output;

typedef struct HS_TechData_Input {
    uint16_t i_Typ[64];
    int32_t i_Flags;
    int32_t i_CC;
    int32_t i_Net;
    double i_FCF;
} HS_TechData_Input;

typedef struct HS_TechData_Output {
    int32_t result;
    double o_PC;
} HS_TechData_Output;

typedef struct HHK_CRSteps_Input {
    uint16_t i_Typ[64];
    int32_t i_Flags;
    int32_t i_Serie;
    int32_t i_CC;
    int32_t i_OP;
} HHK_CRSteps_Input;

typedef struct HHK_CRSteps_Output {
    int32_t result;
} HHK_CRSteps_Output;

typedef struct HHK_Design_Input {
    uint16_t i_RPath[260];
    uint16_t i_NPath[260];
    uint16_t i_Typ[64];
    uint16_t i_Ref[64];
    int32_t i_Flags;
    int32_t i_Serie;
    int32_t i_Method;
    int32_t i_CC;
    int32_t i_NET;
    int32_t i_DS;
    int32_t i_OV;
    int32_t i_FI;
    int32_t i_FCV;
    int32_t i_FCOF;
    int32_t i_FCMV;
    int32_t i_OP;
    double i_Q;
    double i_T0;
    double i_TC;
    double i_TS;
    double i_TL;
    double i_TN;
    double i_FCF;
    float i_CR;
} HHK_Design_Input;

typedef struct HHK_Design_Output {
    int32_t result;
    int32_t o_Hint1;
    int32_t o_Hint2;
    uint16_t o_Err[256];
    uint16_t o_T1[64];
    int32_t o_OP1;
    int32_t o_FCF1;
    int32_t o_FCFmin1;
    int32_t o_FCFmax1;
    double o_Q1;
    double o_Qmin1;
    double o_Qmax1;
    double o_QU1;
    double o_QN1;
    double o_QC1;
    double o_QH1;
    double o_I1;
    double o_COS1;
    double o_E1;
    double o_EN1;
    double o_VG1;
    double o_M1;
    double o_TH1;
    double o_PC1;
    uint16_t o_T2[64];
    int32_t o_OP2;
    int32_t o_FCF2;
    int32_t o_FCFmin2;
    int32_t o_FCFmax2;
    double o_Q2;
    double o_Qmin2;
    double o_Qmax2;
    double o_QU2;
    double o_QN2;
    double o_QC2;
    double o_QH2;
    double o_I2;
    double o_COS2;
    double o_E2;
    double o_EN2;
    double o_VG2;
    double o_M2;
    double o_TH2;
    double o_PC2;
    double output_1;
    double output_2;
} HHK_Design_Output;

typedef struct HHK_TechData_Input {
    uint16_t i_Typ[64];
    int32_t i_CC;
    int32_t i_Net;
} HHK_TechData_Input;

typedef struct HHK_TechData_Output {
    int32_t result;
    int32_t o_Mult;
    double o_PC;
} HHK_TechData_Output;

typedef struct SHK_Design_Input {
    uint16_t i_RPath[260];
    uint16_t i_NPath[260];
    uint16_t i_Typ[64];
    uint16_t i_Ref[64];
    int32_t i_Flags;
    int32_t i_CC;
    int32_t i_NET;
    int32_t i_DS;
    int32_t i_OV;
    int32_t i_FI;
    int32_t i_FCV;
    int32_t i_FCOF;
    int32_t i_FCMV;
    int32_t i_OP;
    double i_Q;
    double i_T0;
    double i_TC;
    double i_TS;
    double i_TL;
    double i_TN;
    double i_FCF;
} SHK_Design_Input;

typedef struct SHK_Design_Output {
    int32_t result;
    int32_t o_Hint1;
    int32_t o_Hint2;
    uint16_t o_Err[256];
    uint16_t o_T1[64];
    int32_t o_OP1;
    int32_t o_FCF1;
    int32_t o_FCFmin1;
    int32_t o_FCFmax1;
    double o_Q1;
    double o_Qmin1;
    double o_Qmax1;
    double o_QU1;
    double o_QN1;
    double o_QC1;
    double o_QH1;
    double o_P1;
    double o_I1;
    double o_COS1;
    double o_E1;
    double o_EN1;
    double o_VG1;
    double o_VH1;
    double o_ML1;
    double o_MH1;
    double o_ME1;
    double o_QS1;
    double o_TI1;
    double o_PI1;
    double o_TL1;
    double o_DT1;
    double o_TH1;
    uint16_t o_T2[64];
    int32_t o_OP2;
    int32_t o_FCF2;
    int32_t o_FCFmin2;
    int32_t o_FCFmax2;
    double o_Q2;
    double o_Qmin2;
    double o_Qmax2;
    double o_QU2;
    double o_QN2;
    double o_QC2;
    double o_QH2;
    double o_P2;
    double o_I2;
    double o_COS2;
    double o_E2;
    double o_EN2;
    double o_VG2;
    double o_VH2;
    double o_ML2;
    double o_MH2;
    double o_ME2;
    double o_QS2;
    double o_TI2;
    double o_PI2;
    double o_TL2;
    double o_DT2;
    double o_TH2;
} SHK_Design_Output;

typedef struct SHK_TechData_Input {
    uint16_t i_Typ[64];
    int32_t i_CC;
    int32_t i_Net;
} SHK_TechData_Input;

typedef struct SHK_TechData_Output {
    int32_t result;
    int32_t o_Mult;
    double o_PC;
} SHK_TechData_Output;

typedef struct OS_Design_Input {
    uint16_t i_RPath[260];
    uint16_t i_Typ[64];
    uint16_t i_Ref[64];
    int32_t i_Flags;
    int32_t i_CC;
    int32_t i_TM;
    int32_t i_TOC;
    int32_t i_OP;
    double i_Q;
    double i_T0;
    double i_TC;
    double i_TS;
    double i_TL;
    double i_TLC;
    double i_TOL;
    double i_TN;
    float i_SP;
    float i_CR;
} OS_Design_Input;

typedef struct OS_Design_Output {
    int32_t result;
    int32_t o_Hint1;
    int32_t o_Hint2;
    uint16_t o_Err[256];
    uint16_t o_T1[64];
    int32_t o_OP1;
    double o_Q1;
    double o_QU1;
    double o_QN1;
    double o_QC1;
    double o_QH1;
    double o_P1;
    double o_E1;
    double o_EN1;
    double o_VG1;
    double o_MT1;
    double o_TH1;
    double o_M1;
    double o_ME1;
    double o_QS1;
    double o_TE1;
    double o_PE1;
    double o_TL1;
    double o_QA1;
    double o_VOL1;
    double o_TOL1;
    double o_THC1;
    double o_TJ1;
    double o_PJ1;
    uint16_t o_T2[64];
    int32_t o_OP2;
    double o_Q2;
    double o_QU2;
    double o_QN2;
    double o_QC2;
    double o_QH2;
    double o_P2;
    double o_E2;
    double o_EN2;
    double o_VG2;
    double o_MT2;
    double o_TH2;
    double o_M2;
    double o_ME2;
    double o_QS2;
    double o_TE2;
    double o_PE2;
    double o_TL2;
    double o_QA2;
    double o_VOL2;
    double o_TOL2;
    double o_THC2;
    double o_TJ2;
    double o_PJ2;
} OS_Design_Output;

typedef struct OS_TechData_Input {
    uint16_t i_Typ[64];
    int32_t i_Flags;
    int32_t i_CC;
    float i_SP;
} OS_TechData_Input;

typedef struct OS_TechData_Output {
    int32_t result;
    double o_PC;
} OS_TechData_Output;

typedef struct OHK_Design_Input {
    uint16_t i_RPath[260];
    uint16_t i_Typ[64];
    uint16_t i_Ref[64];
    int32_t i_Flags;
    int32_t i_CC;
    int32_t i_OP;
    double i_Q;
    double i_T0;
    double i_TC;
    double i_TS;
    double i_TL;
    double i_TN;
    float i_MP;
    float i_MS;
    float i_CR;
} OHK_Design_Input;

typedef struct OHK_Design_Output {
    int32_t result;
    int32_t o_Hint1;
    int32_t o_Hint2;
    uint16_t o_Err[256];
    uint16_t o_T1[64];
    int32_t o_OP1;
    float o_SP1;
    float o_MT1;
    double o_Q1;
    double o_QU1;
    double o_QN1;
    double o_QC1;
    double o_QH1;
    double o_MP1;
    double o_P1;
    double o_E1;
    double o_EN1;
    double o_VG1;
    double o_M1;
    double o_TH1;
    uint16_t o_T2[64];
    int32_t o_OP2;
    float o_SP2;
    float o_MT2;
    double o_Q2;
    double o_QU2;
    double o_QN2;
    double o_QC2;
    double o_QH2;
    double o_MP2;
    double o_P2;
    double o_E2;
    double o_EN2;
    double o_VG2;
    double o_M2;
    double o_TH2;
} OHK_Design_Output;

typedef struct OHF_Design_Input {
    uint16_t i_RPath[260];
    uint16_t i_Typ[64];
    uint16_t i_Ref[64];
    int32_t i_Flags;
    int32_t i_CC;
    double i_Q;
    double i_T0;
    double i_TC;
    double i_TS;
    double i_TL;
    double i_TN;
    float i_SP;
    float i_CR;
} OHF_Design_Input;

typedef struct OHF_Design_Output {
    int32_t result;
    int32_t o_Hint1;
    int32_t o_Hint2;
    uint16_t o_Err[256];
    uint16_t o_T1[64];
    double o_Q1;
    double o_QU1;
    double o_QN1;
    double o_QC1;
    double o_QH1;
    double o_P1;
    double o_E1;
    double o_EN1;
    double o_VG1;
    double o_M1;
    double o_TH1;
    double o_CV1;
    uint16_t o_T2[64];
    double o_Q2;
    double o_QU2;
    double o_QN2;
    double o_QC2;
    double o_QH2;
    double o_P2;
    double o_E2;
    double o_EN2;
    double o_VG2;
    double o_M2;
    double o_TH2;
    double o_CV2;
} OHF_Design_Output;

typedef struct LH_Design_Input {
    uint16_t i_RPath[260];
    uint16_t i_NPath[260];
    uint16_t i_Typ[64];
    uint16_t i_Ref[64];
    int32_t i_Flags;
    int32_t i_CC;
    int32_t i_OP;
    int32_t i_Serie;
    int32_t i_Net;
    int32_t i_DS;
    int32_t i_OV;
    int32_t i_FI;
    int32_t i_FCV;
    int32_t i_FCOF;
    int32_t i_FCMV;
    int32_t i_OpF;
    double i_Q;
    double i_T0;
    double i_Tamb;
    double i_TS;
    double i_TN;
    double i_FCF;
    float i_CR;
} LH_Design_Input;

typedef struct LH_Design_OutputData {
    char o_Typ[GR_STR];
    char o_MC[GR_STR];
    char o_VR[GR_STR];
    int32_t o_Op;
    int32_t o_FCF;
    int32_t o_FCFmin;
    int32_t o_FCFmax;
    int32_t o_Net;
    int32_t o_DS;
    int32_t o_OV;
    double o_Q;
    double o_Qmin;
    double o_Qmax;
    double o_QU;
    double o_P;
    double o_I;
    double o_M;
    double o_TC;
    double o_DT;
    double o_DTU;
    double o_PF;
} LH_Design_OutputData;

typedef struct LH_Design_Output {
    int32_t result;
    int32_t o_Hint1;
    int32_t o_Hint2;
    int32_t o_Hint3;
    char o_Err[GR_STR];
    int32_t n_o_Data; LH_Design_OutputData o_Data[16];
} LH_Design_Output;

typedef struct LLSH_Design_Input {
    uint16_t i_RPath[260];
    uint16_t i_NPath[260];
    uint16_t i_Typ[64];
    uint16_t i_Ref[64];
    int32_t i_Flags;
    int32_t i_Serie;
    int32_t i_CC;
    int32_t i_Net;
    int32_t i_DS;
    int32_t i_OV;
    int32_t i_FCV;
    int32_t i_FCOF;
    int32_t i_FCMV;
    int32_t i_OP;
    double i_Q;
    double i_T0;
    double i_Tamb;
    double i_TS;
    double i_TN;
    double i_FCF;
} LLSH_Design_Input;

typedef struct LLSH_Design_OutputData {
    char o_Typ[GR_STR];
    char o_MC[GR_STR];
    char o_VR[GR_STR];
    int32_t o_Op;
    int32_t o_Net;
    int32_t o_DS;
    int32_t o_OV;
    double o_Q;
    double o_QU;
    double o_P;
    double o_I;
    double o_ML;
    double o_MH;
    double o_TC;
    double o_DT;
    double o_DTU;
} LLSH_Design_OutputData;

typedef struct LLSH_Design_Output {
    int32_t result;
    int32_t o_Hint1;
    int32_t o_Hint2;
    char o_Err[GR_STR];
    int32_t n_o_Data; LLSH_Design_OutputData o_Data[16];
} LLSH_Design_Output;

typedef struct LWV_Design_Input {
    uint16_t i_RPath[260];
    uint16_t i_Ref[64];
    uint16_t i_Typ[64];
    int32_t i_Flags;
    int32_t i_Medium;
    int32_t i_Pass;
    double i_QC;
    double i_TC;
    double i_TWI;
    double i_TWO;
    double i_Vol;
    double i_DTU;
    double i_Ri;
    double i_Conc;
} LWV_Design_Input;

typedef struct LWV_Design_OutputData {
    char o_Typ[GR_STR];
    int32_t o_Pass;
    double o_QC;
    double o_TC;
    double o_TWA;
    double o_VI;
    double o_WI;
    double o_DP;
} LWV_Design_OutputData;

typedef struct LWV_Design_Output {
    int32_t result;
    int32_t o_Hint;
    char o_Err[GR_STR];
    int32_t n_o_Data; LWV_Design_OutputData o_Data[16];
} LWV_Design_Output;

typedef struct LWV_VolflowCheck_Input {
    uint16_t i_Typ[64];
    int32_t i_Flags;
    int32_t i_Pass;
} LWV_VolflowCheck_Input;

typedef struct LWV_VolflowCheck_Output {
    int32_t result;
    double o_Vmax;
    double o_Volmin;
    double o_Volmax;
} LWV_VolflowCheck_Output;

typedef struct LWV_CapacityCheck_Input {
    uint16_t i_Typ[64];
    int32_t i_Flags;
    int32_t i_Pass;
} LWV_CapacityCheck_Input;

typedef struct LWV_CapacityCheck_Output {
    int32_t result;
    double o_QWmax;
} LWV_CapacityCheck_Output;

typedef struct EFI_Design_Input_Data {
    char i_CTyp[GR_STR];
    int32_t i_Net;
    int32_t i_OV;
    int32_t i_OP;
    int32_t i_Modul;
    int32_t i_FCFmin;
    int32_t i_FCFmax;
    float i_FCF;
    float i_WC;
    double i_Pe;
    double i_Ie;
    double i_VG;
    double i_VH;
} EFI_Design_Input_Data;

typedef struct EFI_Design_Input {
    char i_RPath[GR_STR];
    char i_Ref[GR_STR];
    char i_FITyp[GR_STR];
    char i_EC[GR_STR];
    int32_t i_Flags;
    int32_t i_Mode;
    int32_t i_TM;
    int32_t i_FCV;
    int32_t i_FCOF;
    double i_T0;
    double i_TC;
    double i_TS;
    double i_TL;
    double i_TLC;
    double i_TN;
    double i_Tamb;
    double i_Altitude;
    EFI_Design_Input_Data i_Data;
} EFI_Design_Input;

typedef struct EFI_Design_Output {
    int32_t result;
    int32_t o_Hint1;
    int32_t o_Hint2;
    int32_t o_Hint3;
    uint16_t o_Err[256];
    uint16_t o_FITyp[64];
    uint16_t o_EC[64];
    int32_t o_FCF;
    int32_t o_FCFmin;
    int32_t o_FCFMax;
    double o_I;
    double o_IMax;
    double o_P;
    double o_QMax;
    double o_QMin;
} EFI_Design_Output;

typedef struct EFI_LimitRestriction_Input {
    uint16_t i_RPath[260];
    uint16_t i_NPath[260];
    uint16_t i_CTyp[64];
    uint16_t i_Ref[64];
    uint16_t i_FITyp[64];
    int32_t i_Flags;
    int32_t i_CTypStyle;
    int32_t i_NET;
    int32_t i_OV;
    int32_t i_FCF;
    int32_t i_FCV;
    int32_t i_FCOF;
    int32_t i_OP;
    int32_t i_Modul;
    int32_t i_TM;
    double i_Tamb;
    double i_Altitude;
    double i_TLC;
    float i_WC;
} EFI_LimitRestriction_Input;

typedef struct EFI_LimitRestriction_Output {
    int32_t result;
    int32_t o_Hint1;
    int32_t o_Hint2;
    int32_t o_HintLimit;
    char o_Err[GR_STR];
    int32_t r_o_Restr, c_o_Restr; double o_Restr[32][2];
} EFI_LimitRestriction_Output;

typedef struct SACC_OCDesign_TTyp {
    char i_Typ[GR_STR];
    int32_t i_NTyp;
    double i_QOL;
    double i_OV;
    double i_TOL;
} SACC_OCDesign_TTyp;

typedef struct SACC_OCADesign_Input {
    char i_Ref[GR_STR];
    int32_t i_CC;
    int32_t i_Flags;
    int32_t i_Com;
    double i_Tamb;
    int32_t n_i_TCTyp; char i_TCTyp[6][GR_STR];
    int32_t n_i_TTyp; SACC_OCDesign_TTyp i_TTyp[6];
} SACC_OCADesign_Input;

typedef struct SACC_OCADesign_Output_Data {
    char o_Typ[GR_STR];
    int32_t o_Err;
    int32_t o_NTyp;
    double o_QOL;
    double o_QOD;
    double o_OV;
    double o_OVD;
} SACC_OCADesign_Output_Data;

typedef struct SACC_OCADesign_Output {
    int32_t result;
    int32_t o_Hint1;
    int32_t o_Hint2;
    int32_t o_Total;
    char o_Err[GR_STR];
    int32_t n_o_TData; SACC_OCADesign_Output_Data o_TData[6];
} SACC_OCADesign_Output;

typedef struct SACC_OCWDesign_Input {
    char i_RPath[GR_STR];
    char i_Ref[GR_STR];
    int32_t i_CC;
    int32_t i_Flags;
    int32_t i_Com;
    int32_t i_TM;
    double i_TWI;
    double i_T0;
    double i_TC;
    double i_DTW;
    int32_t n_i_TCTyp; char i_TCTyp[6][GR_STR];
    int32_t n_i_TTyp; SACC_OCDesign_TTyp i_TTyp[6];
} SACC_OCWDesign_Input;

typedef struct SACC_OCWDesign_Output_Data {
    char o_Typ[GR_STR];
    int32_t o_Err;
    int32_t o_NTyp;
    int32_t o_Pass;
    double o_QOL;
    double o_QOD;
    double o_TWO;
    double o_VI;
    double o_DP;
    double o_OV;
    double o_OVD;
} SACC_OCWDesign_Output_Data;

typedef struct SACC_OCWDesign_Output {
    int32_t result;
    int32_t o_Hint1;
    int32_t o_Hint2;
    int32_t o_Total;
    char o_Err[GR_STR];
    int32_t n_o_TData; SACC_OCWDesign_Output_Data o_TData[6];
} SACC_OCWDesign_Output;

typedef struct SACC_OSDesign_TTyp {
    char i_Typ[GR_STR];
    int32_t i_NTyp;
    double i_MF;
    double i_OV;
    double i_TH;
} SACC_OSDesign_TTyp;

typedef struct SACC_OSDesign_Input {
    char i_RPath[GR_STR];
    char i_PTyp[GR_STR];
    char i_STyp[GR_STR];
    char i_Ref[GR_STR];
    int32_t i_Flags;
    int32_t i_Design;
    int32_t i_CC;
    double i_T0;
    double i_TC;
    int32_t n_i_TTyp; SACC_OSDesign_TTyp i_TTyp[6];
} SACC_OSDesign_Input;

typedef struct SACC_OSDesign_Output {
    int32_t result;
    int32_t o_Hint1;
    int32_t o_Hint2;
    int32_t o_NTyp;
    int32_t o_NSTyp;
    uint16_t o_Err[256];
    uint16_t o_PTyp[64];
    uint16_t o_STyp[64];
    double o_MF;
    double o_OV;
    double o_SMF;
    float o_MFD;
    float o_OVD;
    float o_SMFD;
} SACC_OSDesign_Output;

typedef struct SACC_CPDesign_Input {
    uint16_t i_Typ[64];
    int32_t i_CC;
    int32_t i_EC;
    int32_t i_Eff;
    float i_MT;
} SACC_CPDesign_Input;

typedef struct SACC_CPDesign_Output {
    int32_t result;
    int32_t o_Hint1;
    int32_t o_Hint2;
    uint16_t o_Err[256];
} SACC_CPDesign_Output;

typedef struct PACC_PCPDesign_Input {
    uint16_t i_Typ[64];
    int32_t i_Flags;
    int32_t i_CC;
    int32_t i_EC;
    double i_T0;
    float i_MT;
} PACC_PCPDesign_Input;

typedef struct PACC_PCPDesign_Output {
    int32_t result;
    int32_t o_Hint1;
    int32_t o_Hint2;
    uint16_t o_Err[256];
} PACC_PCPDesign_Output;

typedef struct RECEIV_Design_Input {
    uint16_t i_CpTyp[64];
    uint16_t i_RcTyp[64];
    uint16_t i_Ref[64];
    int32_t i_Flags;
    int32_t i_CC;
    int32_t i_Cycle;
    int32_t i_NCp;
    int32_t i_Design;
    double i_Q;
    double i_Ch;
    double i_T0;
} RECEIV_Design_Input;

typedef struct RECEIV_Design_Output {
    int32_t result;
    int32_t o_Hint1;
    int32_t o_Hint2;
    char o_Err[GR_STR];
    char o_RcTyp[GR_STR];
} RECEIV_Design_Output;

typedef struct SACP_CompressorConfig {
    char i_Compressor[GR_STR];
    int32_t i_VSD;
    int32_t i_Speed;
    float i_MotorSize;
} SACP_CompressorConfig;

typedef struct SACP_OilCoolerInput {
    char i_Type[GR_STR];
    int32_t i_Coolant;
    int32_t i_CoolantFlag;
    double i_CoolantInletTemp;
    double i_CoolantOutletTemp;
    double i_CoolantVolumeFlow;
} SACP_OilCoolerInput;

typedef struct SACP_Design_Input {
    char i_RPath[GR_STR];
    char i_OilSeparator[GR_STR];
    int32_t i_Flags;
    int32_t i_App;
    int32_t i_VSD;
    int32_t i_NumOp;
    int32_t i_OP;
    int32_t i_FCOF;
    int32_t i_NumCompressor;
    double i_Q;
    double i_TL;
    int32_t n_i_T0; double i_T0[4];
    int32_t n_i_TC; double i_TC[4];
    int32_t n_i_CompressorConfig; SACP_CompressorConfig i_CompressorConfig[3];
    SACP_OilCoolerInput i_OilCoolerData;
} SACP_Design_Input;

typedef struct SACP_PerformanceData {
    char o_Typ[GR_STR];
    double o_Q0;
    double o_QU;
    double o_QC;
    double o_QH;
    double o_PwR;
    double o_COPw;
    double o_MHD;
    double o_MND;
    double o_ME;
    double o_QS;
    double o_PE;
    double o_TL;
    double o_TCout;
    double o_TE;
    double o_THcool;
    double o_QA;
    double o_VOL;
    double o_TOL;
} SACP_PerformanceData;

typedef struct SACP_OilCoolerData {
    char o_Type[GR_STR];
    double o_Capacity;
    double o_Load;
    double o_OilVolumeFlow;
    double o_CoolantPressureDrop;
    double o_OilInletTemp;
    double o_OilOutletTemp;
    double o_CoolantVolumeFlow;
    double o_CoolantInletTemp;
    double o_CoolantOutletTemp;
} SACP_OilCoolerData;

typedef struct SACP_OilSeparatorData {
    char o_Typ[GR_STR];
    double o_OilVolume;
    double o_Load;
} SACP_OilSeparatorData;

typedef struct SACP_Single_TORNEVAN_Data {
    int32_t o_Error;
    int32_t o_Hint1;
    int32_t o_Hint2;
    int32_t o_Hint3;
    int32_t o_NumCompressor;
    char o_Err[GR_STR];
    int32_t n_o_CompressorConfig; SACP_CompressorConfig o_CompressorConfig[3];
    SACP_PerformanceData o_PerformanceData;
    SACP_OilCoolerData o_OilCoolerData;
    SACP_OilSeparatorData o_OilSeparatorData;
} SACP_Single_TORNEVAN_Data;

typedef struct SACP_Design_Output {
    int32_t result;
    int32_t o_Hint1;
    int32_t o_Hint2;
    int32_t o_Hint3;
    char o_Err[GR_STR];
    int32_t O_NResults;
    int32_t n_o_TData; SACP_Single_TORNEVAN_Data o_TData[4];
} SACP_Design_Output;

typedef struct SACP_GetMotorList_Input {
    int32_t i_FCOF;
    int32_t i_VSD;
} SACP_GetMotorList_Input;

typedef struct SACP_GetMotorList_Output {
    int32_t result;
    int32_t n_o_MotorList; double o_MotorList[32];
} SACP_GetMotorList_Output;

typedef struct SACP_GetTornevanDesignation_Input {
    int32_t i_NumCompressor;
    int32_t n_i_CompressorConfig; SACP_CompressorConfig i_CompressorConfig[3];
} SACP_GetTornevanDesignation_Input;

typedef struct SACP_GetTornevanDesignation_Output {
    int32_t result;
    char o_TornevanDesignation[GR_STR];
} SACP_GetTornevanDesignation_Output;

typedef struct SACP_Catalogue_Input {
    int32_t i_FU;
    int32_t i_App;
    int32_t i_CNum;
} SACP_Catalogue_Input;

typedef struct SACP_Catalogue_Output {
    int32_t result;
} SACP_Catalogue_Output;

typedef struct SACP_ShowCompressors_Input {
    int32_t unused_;
} SACP_ShowCompressors_Input;

typedef struct SACP_ShowCompressors_Output {
    int32_t result;
} SACP_ShowCompressors_Output;

typedef struct TE_TempPress_Input {
    uint16_t i_RPath[260];
    uint16_t i_Ref[64];
    int32_t i_Flags;
    double i_T;
} TE_TempPress_Input;

typedef struct TE_TempPress_Output {
    int32_t result;
    double o_P;
} TE_TempPress_Output;

typedef struct TE_TempRef_Input {
    uint16_t i_RPath[260];
    uint16_t i_Ref[64];
    int32_t i_Flags;
    double i_T0;
    double i_TC;
    double i_TL;
} TE_TempRef_Input;

typedef struct TE_TempRef_Output {
    int32_t result;
    double o_T0B;
    double o_T0D;
    double o_T0M;
    double o_TCB;
    double o_TCD;
    double o_TCM;
} TE_TempRef_Output;

typedef struct WBCFG_BubbleTemp_Input {
    uint16_t i_RPath[260];
    uint16_t i_Ref[64];
    int32_t i_Flags;
    int32_t i_Module;
    double i_TC;
} WBCFG_BubbleTemp_Input;

typedef struct WBCFG_BubbleTemp_Output {
    int32_t result;
    double o_TCB;
} WBCFG_BubbleTemp_Output;

typedef struct WBCFG_DewTemp_Input {
    uint16_t i_RPath[260];
    uint16_t i_Ref[64];
    int32_t i_Flags;
    int32_t i_Module;
    double i_T0;
    double i_TC;
    double i_TL;
} WBCFG_DewTemp_Input;

typedef struct WBCFG_DewTemp_Output {
    int32_t result;
    double o_T0D;
} WBCFG_DewTemp_Output;

typedef struct WBCFG_Interchange_Input {
    uint16_t i_RPath[260];
    uint16_t i_Ref[64];
    int32_t i_Flags;
    int32_t i_Module;
    double i_T0;
    double i_TC;
    double i_TN;
    double i_T2;
    double i_TL1;
} WBCFG_Interchange_Input;

typedef struct WBCFG_Interchange_Output {
    int32_t result;
    int32_t o_Hint1;
    int32_t o_Hint2;
    uint16_t o_Err[256];
    double o_TL2;
} WBCFG_Interchange_Output;

typedef struct WBCFG_Package_Input {
    char i_RPath[GR_STR];
    char i_NPath[GR_STR];
    char i_Ref[GR_STR];
    int32_t i_Flags;
    int32_t i_Mode;
    int32_t i_Modul;
    int32_t i_Serie;
    int32_t i_CC;
    int32_t i_NC;
    int32_t i_Alt;
    int32_t i_Method;
    int32_t i_TM;
    int32_t i_TOC;
    int32_t i_Mot;
    int32_t i_Freq;
    int32_t i_OV;
    int32_t i_FCV;
    int32_t i_FCOF;
    int32_t i_FCMV;
    int32_t i_OP;
    int32_t i_FI;
    double i_Q;
    double i_T0;
    double i_TC;
    double i_TS;
    double i_TL;
    double i_TLC;
    double i_TOL;
    double i_TN;
    double i_PDE;
    double i_PDC;
    double i_FCF;
    float i_SP;
    int32_t n_i_TTyp; char i_TTyp[10][GR_STR];
    int32_t n_i_Part; float i_Part[10];
    int32_t n_i_BCR; uint8_t i_BCR[10];
} WBCFG_Package_Input;

typedef struct WBCFG_Package_Output_Data {
    char o_MCode[GR_STR];
    int32_t o_No;
    int32_t o_OPS;
    int32_t o_FCF;
    int32_t o_FCFmin;
    int32_t o_FCFmax;
    int32_t o_Net;
    int32_t o_DS;
    int32_t o_Hint1;
    int32_t o_Hint2;
    float o_CR;
    float o_Mot;
    double o_VG;
    double o_Q0;
    double o_Q;
    double o_QCS;
    double o_QHS;
    double o_Part;
    double o_QN;
    double o_QS;
    double o_P;
    double o_I;
    double o_COS;
    double o_E;
    double o_ENS;
    double o_M;
    double o_MES;
    double o_TES;
    double o_PES;
    double o_TL;
    double o_THS;
    double o_QA;
    double o_VOL;
    double o_TOL;
    double o_THCS;
    double o_TJS;
    double o_PJS;
    double o_WC;
    double o_Qmin;
    double o_Qmax;
} WBCFG_Package_Output_Data;

typedef struct WBCFG_Package_Output {
    int32_t result;
    int32_t o_Hint1;
    int32_t o_Hint2;
    int32_t o_NT;
    int32_t o_OP1;
    char o_Err[GR_STR];
    int32_t n_o_TTyp; char o_TTyp[10][GR_STR];
    double o_Q0C;
    double o_QC;
    double o_QCR;
    double o_QCC;
    double o_QHC;
    double o_QSC;
    double o_PC;
    double o_EC;
    double o_IC;
    double o_WCC;
    double o_MC;
    double o_MEC;
    double o_QAC;
    double o_TEC;
    double o_THC;
    double o_VOLC;
    double o_TOLC;
    double o_THCC;
    int32_t n_o_TData; WBCFG_Package_Output_Data o_TData[10];
} WBCFG_Package_Output;

typedef struct WBCFG_ScrollComb_Input {
    int32_t i_Comb;
    int32_t i_NC;
    int32_t i_Serie;
    int32_t i_CC;
    int32_t n_i_TTyp; char i_TTyp[10][GR_STR];
} WBCFG_ScrollComb_Input;

typedef struct WBCFG_ScrollComb_Output {
    int32_t result;
    int32_t n_o_TScroll; char o_TScroll[16][GR_STR];
} WBCFG_ScrollComb_Output;

typedef struct WBPOLY_PolyCalc_Input {
    uint16_t i_RPath[260];
    uint16_t i_NPath[260];
    uint16_t i_Typ[64];
    uint16_t i_Ref[64];
    int32_t i_Flags;
    int32_t i_Method;
    int32_t i_Modul;
    int32_t i_Serie;
    int32_t i_Set;
    int32_t i_CC;
    int32_t i_TM;
    int32_t i_NET;
    int32_t i_DS;
    int32_t i_OV;
    int32_t i_FI;
    int32_t i_FCV;
    int32_t i_FCOF;
    int32_t i_FCMV;
    int32_t i_OP;
    double i_TS;
    double i_TL;
    double i_TLC;
    double i_TN;
    double i_FCF;
    float i_CR;
    float i_MS;
} WBPOLY_PolyCalc_Input;

typedef struct WBPOLY_PolyCalc_Output {
    int32_t result;
    int32_t o_Spec;
    int32_t n_o_Coef1; double o_Coef1[10];
    int32_t n_o_Coef2; double o_Coef2[10];
    int32_t n_o_Coef3; double o_Coef3[10];
    int32_t n_o_Coef4; double o_Coef4[10];
    double o_T0min;
    double o_T0max;
    double o_TCmin;
    double o_TCmax;
} WBPOLY_PolyCalc_Output;

typedef struct WBSEER_SEERCoefficient_Input {
    char i_RPath[GR_STR];
    char i_NPath[GR_STR];
    char i_Ref[GR_STR];
    int32_t i_Flags;
    int32_t i_Modul;
    int32_t i_CC;
    int32_t i_Serie;
    int32_t i_M;
    int32_t i_CH;
    int32_t i_NC1;
    int32_t i_NC2;
    int32_t i_Alt;
    int32_t i_TM;
    int32_t i_TME;
    int32_t i_TOC;
    int32_t i_Freq;
    int32_t i_OV;
    int32_t i_FCV;
    int32_t i_FCOF;
    int32_t i_FCMV;
    int32_t i_OP;
    double i_DT;
    double i_TS;
    double i_TLC;
    double i_TLCE;
    double i_TOL;
    double i_TN;
    double i_PDE;
    double i_PDC;
    double i_FCF;
    float i_SP;
    int32_t n_i_WFAry; double i_WFAry[4];
    int32_t n_i_T0Ary; double i_T0Ary[4];
    int32_t n_i_TIAry; double i_TIAry[4];
    int32_t n_i_TLAry; double i_TLAry[4];
    int32_t n_i_TypAry1; char i_TypAry1[4][GR_STR];
    int32_t n_i_TypAry2; char i_TypAry2[4][GR_STR];
} WBSEER_SEERCoefficient_Input;

typedef struct WBSEER_SEERCoefficient_Output_Data {
    double O_Q0;
    double O_QU;
    double O_QC;
    double O_QH;
    double O_P;
    double O_I;
    double O_COS;
    double O_T0;
    double O_TC;
    double O_E;
    double O_M;
    double O_ME;
    double O_QS;
    double O_TE;
    double O_TLS;
    double O_TH;
    double O_QA;
    double O_VOL;
    float O_CR;
} WBSEER_SEERCoefficient_Output_Data;

typedef struct WBSEER_SEERCoefficient_Output {
    int32_t result;
    int32_t o_Hint1;
    int32_t o_Hint2;
    char o_Err[GR_STR];
    double o_SEER;
    int32_t n_o_RTAry; double o_RTAry[4];
    int32_t n_o_MeanAryC; WBSEER_SEERCoefficient_Output_Data o_MeanAryC[4];
    int32_t n_o_MeanAryC1; WBSEER_SEERCoefficient_Output_Data o_MeanAryC1[4];
    int32_t n_o_MeanAryC2; WBSEER_SEERCoefficient_Output_Data o_MeanAryC2[4];
    int32_t r_o_MeanAry1, c_o_MeanAry1; WBSEER_SEERCoefficient_Output_Data o_MeanAry1[4][4];
    int32_t r_o_MeanAry2, c_o_MeanAry2; WBSEER_SEERCoefficient_Output_Data o_MeanAry2[4][4];
    int32_t r_o_OpAry1, c_o_OpAry1; WBSEER_SEERCoefficient_Output_Data o_OpAry1[4][7];
    int32_t r_o_OpAry2, c_o_OpAry2; WBSEER_SEERCoefficient_Output_Data o_OpAry2[4][7];
} WBSEER_SEERCoefficient_Output;

typedef struct WBSEER_SEERConstants_Input {
    int32_t i_Flags;
    int32_t i_M;
    int32_t i_CH;
} WBSEER_SEERConstants_Input;

typedef struct WBSEER_SEERConstants_Output {
    int32_t result;
} WBSEER_SEERConstants_Output;

typedef struct WBSEPR_SEPRCoefficient_Input_QPArray {
    double Q0;
    double PE;
} WBSEPR_SEPRCoefficient_Input_QPArray;

typedef struct WBSEPR_SEPRCoefficient_Input {
    int32_t i_Flags;
    int32_t i_Op;
    double i_DF;
    int32_t n_i_QPArray; WBSEPR_SEPRCoefficient_Input_QPArray i_QPArray[7];
} WBSEPR_SEPRCoefficient_Input;

typedef struct WBSEPR_SEPRCoefficient_Output {
    int32_t result;
    double o_SEPR;
    double o_PA;
    double o_EA;
    double o_EB;
    double o_EC;
    double o_ED;
    double o_QRB;
    double o_QRC;
    double o_QRD;
} WBSEPR_SEPRCoefficient_Output;

typedef struct HeatRecovery_Design_HX {
    double i_Capacity;
    double i_FluidInTemperature;
    double i_FluidOutTemperature;
    double i_FluidSpecHeatCapacity;
    double i_MinPinchPoint;
} HeatRecovery_Design_HX;

typedef struct HeatRecovery_Design_Input {
    int32_t i_Flags;
    int32_t i_NoHX;
    double i_RefrInTemperature;
    double i_RefrMassflow;
    double i_RefrPressure;
    double i_TotalCapacity;
    int32_t n_i_Array; HeatRecovery_Design_HX i_Array[3];
} HeatRecovery_Design_Input;

typedef struct HeatRecovery_Design_ThPoint {
    double o_H1;
    double o_T1;
    double o_H2;
    double o_T2;
} HeatRecovery_Design_ThPoint;

typedef struct HeatRecovery_Design_HXResult {
    double o_RefrOutTemperature;
    double o_FluidMassflow;
    double o_DeltaT1;
    double o_DeltaT2;
    double o_PinchPoint;
    double o_LogDeltaT;
    int32_t n_o_RefrThCurve; HeatRecovery_Design_ThPoint o_RefrThCurve[16];
    int32_t n_o_FluidThCurve; HeatRecovery_Design_ThPoint o_FluidThCurve[16];
} HeatRecovery_Design_HXResult;

typedef struct HeatRecovery_Design_Output {
    int32_t result;
    int32_t o_Err2;
    int32_t n_o_HXArray; HeatRecovery_Design_HXResult o_HXArray[3];
} HeatRecovery_Design_Output;

static void wr_BNP_Motors_Output(wr_t *w, const BNP_Motors_Output *o);
static void wr_BNP_Motors_OutputData(wr_t *w, const BNP_Motors_OutputData *o);
static void rd_CO2CALC_CO2BoosterDesign_Input(rd_t *r, CO2CALC_CO2BoosterDesign_Input *o);
static void rd_CO2CALC_CO2BoosterDesign_OC(rd_t *r, CO2CALC_CO2BoosterDesign_OC *o);
static void rd_CO2CALC_CO2BoosterDesign_Ejectors(rd_t *r, CO2CALC_CO2BoosterDesign_Ejectors *o);
static void wr_CO2CALC_CO2BoosterDesign_Output(wr_t *w, const CO2CALC_CO2BoosterDesign_Output *o);
static void wr_CO2CALC_CO2Booster_OutData(wr_t *w, const CO2CALC_CO2Booster_OutData *o);
static void wr_CO2CALC_CO2Booster_CompData(wr_t *w, const CO2CALC_CO2Booster_CompData *o);
static void wr_CO2CALC_CO2BoosterDesign_SP(wr_t *w, const CO2CALC_CO2BoosterDesign_SP *o);
static void wr_CO2CALC_CO2BoosterDesign_EjectorData(wr_t *w, const CO2CALC_CO2BoosterDesign_EjectorData *o);
static void wr_CO2CALC_CO2BoosterDesign_Ejector(wr_t *w, const CO2CALC_CO2BoosterDesign_Ejector *o);
static void wr_HHK_CRSteps_Output(wr_t *w, const HHK_CRSteps_Output *o);
static void wr_LH_Design_Output(wr_t *w, const LH_Design_Output *o);
static void wr_LH_Design_OutputData(wr_t *w, const LH_Design_OutputData *o);
static void wr_LLSH_Design_Output(wr_t *w, const LLSH_Design_Output *o);
static void wr_LLSH_Design_OutputData(wr_t *w, const LLSH_Design_OutputData *o);
static void wr_LWV_Design_Output(wr_t *w, const LWV_Design_Output *o);
static void wr_LWV_Design_OutputData(wr_t *w, const LWV_Design_OutputData *o);
static void rd_EFI_Design_Input(rd_t *r, EFI_Design_Input *o);
static void rd_EFI_Design_Input_Data(rd_t *r, EFI_Design_Input_Data *o);
static void wr_EFI_LimitRestriction_Output(wr_t *w, const EFI_LimitRestriction_Output *o);
static void rd_SACC_OCADesign_Input(rd_t *r, SACC_OCADesign_Input *o);
static void rd_SACC_OCDesign_TTyp(rd_t *r, SACC_OCDesign_TTyp *o);
static void wr_SACC_OCADesign_Output(wr_t *w, const SACC_OCADesign_Output *o);
static void wr_SACC_OCADesign_Output_Data(wr_t *w, const SACC_OCADesign_Output_Data *o);
static void rd_SACC_OCWDesign_Input(rd_t *r, SACC_OCWDesign_Input *o);
static void wr_SACC_OCWDesign_Output(wr_t *w, const SACC_OCWDesign_Output *o);
static void wr_SACC_OCWDesign_Output_Data(wr_t *w, const SACC_OCWDesign_Output_Data *o);
static void rd_SACC_OSDesign_Input(rd_t *r, SACC_OSDesign_Input *o);
static void rd_SACC_OSDesign_TTyp(rd_t *r, SACC_OSDesign_TTyp *o);
static void wr_RECEIV_Design_Output(wr_t *w, const RECEIV_Design_Output *o);
static void rd_SACP_Design_Input(rd_t *r, SACP_Design_Input *o);
static void rd_SACP_CompressorConfig(rd_t *r, SACP_CompressorConfig *o);
static void wr_SACP_CompressorConfig(wr_t *w, const SACP_CompressorConfig *o);
static void rd_SACP_OilCoolerInput(rd_t *r, SACP_OilCoolerInput *o);
static void wr_SACP_Design_Output(wr_t *w, const SACP_Design_Output *o);
static void wr_SACP_Single_TORNEVAN_Data(wr_t *w, const SACP_Single_TORNEVAN_Data *o);
static void wr_SACP_PerformanceData(wr_t *w, const SACP_PerformanceData *o);
static void wr_SACP_OilCoolerData(wr_t *w, const SACP_OilCoolerData *o);
static void wr_SACP_OilSeparatorData(wr_t *w, const SACP_OilSeparatorData *o);
static void rd_SACP_GetMotorList_Input(rd_t *r, SACP_GetMotorList_Input *o);
static void wr_SACP_GetMotorList_Output(wr_t *w, const SACP_GetMotorList_Output *o);
static void rd_SACP_GetTornevanDesignation_Input(rd_t *r, SACP_GetTornevanDesignation_Input *o);
static void wr_SACP_GetTornevanDesignation_Output(wr_t *w, const SACP_GetTornevanDesignation_Output *o);
static void rd_WBCFG_Package_Input(rd_t *r, WBCFG_Package_Input *o);
static void wr_WBCFG_Package_Output(wr_t *w, const WBCFG_Package_Output *o);
static void wr_WBCFG_Package_Output_Data(wr_t *w, const WBCFG_Package_Output_Data *o);
static void rd_WBCFG_ScrollComb_Input(rd_t *r, WBCFG_ScrollComb_Input *o);
static void wr_WBCFG_ScrollComb_Output(wr_t *w, const WBCFG_ScrollComb_Output *o);
static void wr_WBPOLY_PolyCalc_Output(wr_t *w, const WBPOLY_PolyCalc_Output *o);
static void rd_WBSEER_SEERCoefficient_Input(rd_t *r, WBSEER_SEERCoefficient_Input *o);
static void wr_WBSEER_SEERCoefficient_Output(wr_t *w, const WBSEER_SEERCoefficient_Output *o);
static void wr_WBSEER_SEERCoefficient_Output_Data(wr_t *w, const WBSEER_SEERCoefficient_Output_Data *o);
static void wr_WBSEER_SEERConstants_Output(wr_t *w, const WBSEER_SEERConstants_Output *o);
static void rd_WBSEPR_SEPRCoefficient_Input(rd_t *r, WBSEPR_SEPRCoefficient_Input *o);
static void rd_WBSEPR_SEPRCoefficient_Input_QPArray(rd_t *r, WBSEPR_SEPRCoefficient_Input_QPArray *o);
static void rd_HeatRecovery_Design_Input(rd_t *r, HeatRecovery_Design_Input *o);
static void rd_HeatRecovery_Design_HX(rd_t *r, HeatRecovery_Design_HX *o);
static void wr_HeatRecovery_Design_Output(wr_t *w, const HeatRecovery_Design_Output *o);
static void wr_HeatRecovery_Design_HXResult(wr_t *w, const HeatRecovery_Design_HXResult *o);
static void wr_HeatRecovery_Design_ThPoint(wr_t *w, const HeatRecovery_Design_ThPoint *o);

static void wr_BNP_Motors_Output(wr_t *w, const BNP_Motors_Output *o)
{
    wr_i32(w, o->result);
    wr_i32(w, o->o_Standard);
    { int32_t i; wr_i32(w, o->n_o_Data); for (i = 0; i < o->n_o_Data; i++) wr_BNP_Motors_OutputData(w, &o->o_Data[i]); }
}

static void wr_BNP_Motors_OutputData(wr_t *w, const BNP_Motors_OutputData *o)
{
    wr_i32(w, o->o_Net);
    wr_i32(w, o->o_Design);
    wr_i32(w, o->o_OpVolt);
    wr_str(w, o->o_MotorCode);
}

static void rd_CO2CALC_CO2BoosterDesign_Input(rd_t *r, CO2CALC_CO2BoosterDesign_Input *o)
{
    rd_str(r, o->i_NPath, GR_STR);
    o->i_System = rd_i32(r);
    o->i_Flags = rd_i32(r);
    o->i_WithLtStage = rd_i32(r);
    o->i_WithPaStage = rd_i32(r);
    o->i_Freq = rd_i32(r);
    o->i_OV = rd_i32(r);
    o->i_FCV = rd_i32(r);
    o->i_WithEjector = rd_u8(r);
    { int32_t i, n = rd_i32(r); o->n_i_OC = n < 3 ? n : 3;
      for (i = 0; i < n && !r->bad; i++) { CO2CALC_CO2BoosterDesign_OC t_; rd_CO2CALC_CO2BoosterDesign_OC(r, i < 3 ? &o->i_OC[i] : &t_); }; }
    rd_CO2CALC_CO2BoosterDesign_Ejectors(r, &o->EjectorOpCond);
}

static void rd_CO2CALC_CO2BoosterDesign_OC(rd_t *r, CO2CALC_CO2BoosterDesign_OC *o)
{
    o->IWT1 = rd_i32(r);
    o->FI = rd_i32(r);
    o->OP = rd_i32(r);
    o->Serie = rd_i32(r);
    o->NC = rd_i32(r);
    o->Alt = rd_i32(r);
    o->FCF = rd_i32(r);
    o->dIWT1 = rd_f64(r);
    o->QU = rd_f64(r);
    o->T0 = rd_f64(r);
    o->TC = rd_f64(r);
    o->TS = rd_f64(r);
    o->TL = rd_f64(r);
    o->TLc = rd_f64(r);
    o->TGC = rd_f64(r);
    o->TN = rd_f64(r);
    o->TDS = rd_f64(r);
    o->MP = rd_f64(r);
    o->AC = rd_f64(r);
    { int32_t i, n = rd_i32(r); o->n_Typ = n < 10 ? n : 10;
      for (i = 0; i < n && !r->bad; i++) rd_str(r, i < 10 ? o->Typ[i] : NULL, GR_STR); }
    { int32_t i, n = rd_i32(r); o->n_Part = n < 10 ? n : 10;
      for (i = 0; i < n && !r->bad; i++) { double v_ = rd_f32(r); if (i < 10) o->Part[i] = v_; }; }
}

static void rd_CO2CALC_CO2BoosterDesign_Ejectors(rd_t *r, CO2CALC_CO2BoosterDesign_Ejectors *o)
{
    o->NE = rd_i32(r);
    o->Serie = rd_i32(r);
    o->OP = rd_i32(r);
    { int32_t i, n = rd_i32(r); o->n_Ejectors = n < 10 ? n : 10;
      for (i = 0; i < n && !r->bad; i++) rd_str(r, i < 10 ? o->Ejectors[i] : NULL, GR_STR); }
}

static void wr_CO2CALC_CO2BoosterDesign_Output(wr_t *w, const CO2CALC_CO2BoosterDesign_Output *o)
{
    wr_i32(w, o->result);
    wr_i32(w, o->o_Err2);
    wr_str(w, o->o_Err);
    wr_f64(w, o->o_E);
    { int32_t i; wr_i32(w, o->n_o_Data); for (i = 0; i < o->n_o_Data; i++) wr_CO2CALC_CO2Booster_OutData(w, &o->o_Data[i]); }
    wr_CO2CALC_CO2BoosterDesign_EjectorData(w, &o->o_EjectorData);
}

static void wr_CO2CALC_CO2Booster_OutData(wr_t *w, const CO2CALC_CO2Booster_OutData *o)
{
    wr_i32(w, o->NC);
    wr_f64(w, o->QC);
    wr_f64(w, o->QU);
    wr_f64(w, o->Part);
    wr_f64(w, o->P);
    wr_f64(w, o->I);
    wr_f64(w, o->E);
    wr_f64(w, o->M);
    wr_f64(w, o->MFG);
    wr_f64(w, o->TH);
    wr_f64(w, o->PC);
    wr_f64(w, o->TS);
    wr_f64(w, o->MEvap);
    wr_f64(w, o->MCond);
    { int32_t i; wr_i32(w, o->n_CompData); for (i = 0; i < o->n_CompData; i++) wr_CO2CALC_CO2Booster_CompData(w, &o->CompData[i]); }
    { int32_t i; wr_i32(w, o->n_SP); for (i = 0; i < o->n_SP; i++) wr_CO2CALC_CO2BoosterDesign_SP(w, &o->SP[i]); }
}

static void wr_CO2CALC_CO2Booster_CompData(wr_t *w, const CO2CALC_CO2Booster_CompData *o)
{
    wr_str(w, o->Typ);
    wr_str(w, o->VR);
    wr_i32(w, o->FCF);
    wr_i32(w, o->FCFmin);
    wr_i32(w, o->FCFmax);
    wr_i32(w, o->hint1);
    wr_i32(w, o->hint2);
    wr_i32(w, o->hint3);
    wr_f64(w, o->QC);
    wr_f64(w, o->QU);
    wr_f64(w, o->Part);
    wr_f64(w, o->P);
    wr_f64(w, o->I);
    wr_f64(w, o->EN);
    wr_f64(w, o->M);
    wr_f64(w, o->TH);
    wr_f64(w, o->TS);
    wr_f64(w, o->VG);
}

static void wr_CO2CALC_CO2BoosterDesign_SP(wr_t *w, const CO2CALC_CO2BoosterDesign_SP *o)
{
    wr_i32(w, o->Nr1);
    wr_i32(w, o->Nr2);
    wr_f64(w, o->T1);
    wr_f64(w, o->P2);
    wr_f64(w, o->P1);
    wr_f64(w, o->H1);
    wr_f64(w, o->T2);
    wr_f64(w, o->H2);
}

static void wr_CO2CALC_CO2BoosterDesign_EjectorData(wr_t *w, const CO2CALC_CO2BoosterDesign_EjectorData *o)
{
    wr_i32(w, o->NE);
    wr_f64(w, o->PressureLift);
    wr_f64(w, o->MotiveMassflow);
    wr_f64(w, o->SuctionMassflow);
    wr_f64(w, o->EntrainmentRatio);
    { int32_t i; wr_i32(w, o->n_EjectorData); for (i = 0; i < o->n_EjectorData; i++) wr_CO2CALC_CO2BoosterDesign_Ejector(w, &o->EjectorData[i]); }
}

static void wr_CO2CALC_CO2BoosterDesign_Ejector(wr_t *w, const CO2CALC_CO2BoosterDesign_Ejector *o)
{
    wr_str(w, o->Typ);
    wr_f64(w, o->Utilization);
    wr_f64(w, o->PressureLift);
    wr_f64(w, o->MotiveMassflow);
    wr_f64(w, o->SuctionMassflow);
    wr_f64(w, o->EntrainmentRatio);
}

static void wr_HHK_CRSteps_Output(wr_t *w, const HHK_CRSteps_Output *o)
{
    wr_i32(w, o->result);
}

static void wr_LH_Design_Output(wr_t *w, const LH_Design_Output *o)
{
    wr_i32(w, o->result);
    wr_i32(w, o->o_Hint1);
    wr_i32(w, o->o_Hint2);
    wr_i32(w, o->o_Hint3);
    wr_str(w, o->o_Err);
    { int32_t i; wr_i32(w, o->n_o_Data); for (i = 0; i < o->n_o_Data; i++) wr_LH_Design_OutputData(w, &o->o_Data[i]); }
}

static void wr_LH_Design_OutputData(wr_t *w, const LH_Design_OutputData *o)
{
    wr_str(w, o->o_Typ);
    wr_str(w, o->o_MC);
    wr_str(w, o->o_VR);
    wr_i32(w, o->o_Op);
    wr_i32(w, o->o_FCF);
    wr_i32(w, o->o_FCFmin);
    wr_i32(w, o->o_FCFmax);
    wr_i32(w, o->o_Net);
    wr_i32(w, o->o_DS);
    wr_i32(w, o->o_OV);
    wr_f64(w, o->o_Q);
    wr_f64(w, o->o_Qmin);
    wr_f64(w, o->o_Qmax);
    wr_f64(w, o->o_QU);
    wr_f64(w, o->o_P);
    wr_f64(w, o->o_I);
    wr_f64(w, o->o_M);
    wr_f64(w, o->o_TC);
    wr_f64(w, o->o_DT);
    wr_f64(w, o->o_DTU);
    wr_f64(w, o->o_PF);
}

static void wr_LLSH_Design_Output(wr_t *w, const LLSH_Design_Output *o)
{
    wr_i32(w, o->result);
    wr_i32(w, o->o_Hint1);
    wr_i32(w, o->o_Hint2);
    wr_str(w, o->o_Err);
    { int32_t i; wr_i32(w, o->n_o_Data); for (i = 0; i < o->n_o_Data; i++) wr_LLSH_Design_OutputData(w, &o->o_Data[i]); }
}

static void wr_LLSH_Design_OutputData(wr_t *w, const LLSH_Design_OutputData *o)
{
    wr_str(w, o->o_Typ);
    wr_str(w, o->o_MC);
    wr_str(w, o->o_VR);
    wr_i32(w, o->o_Op);
    wr_i32(w, o->o_Net);
    wr_i32(w, o->o_DS);
    wr_i32(w, o->o_OV);
    wr_f64(w, o->o_Q);
    wr_f64(w, o->o_QU);
    wr_f64(w, o->o_P);
    wr_f64(w, o->o_I);
    wr_f64(w, o->o_ML);
    wr_f64(w, o->o_MH);
    wr_f64(w, o->o_TC);
    wr_f64(w, o->o_DT);
    wr_f64(w, o->o_DTU);
}

static void wr_LWV_Design_Output(wr_t *w, const LWV_Design_Output *o)
{
    wr_i32(w, o->result);
    wr_i32(w, o->o_Hint);
    wr_str(w, o->o_Err);
    { int32_t i; wr_i32(w, o->n_o_Data); for (i = 0; i < o->n_o_Data; i++) wr_LWV_Design_OutputData(w, &o->o_Data[i]); }
}

static void wr_LWV_Design_OutputData(wr_t *w, const LWV_Design_OutputData *o)
{
    wr_str(w, o->o_Typ);
    wr_i32(w, o->o_Pass);
    wr_f64(w, o->o_QC);
    wr_f64(w, o->o_TC);
    wr_f64(w, o->o_TWA);
    wr_f64(w, o->o_VI);
    wr_f64(w, o->o_WI);
    wr_f64(w, o->o_DP);
}

static void rd_EFI_Design_Input(rd_t *r, EFI_Design_Input *o)
{
    rd_str(r, o->i_RPath, GR_STR);
    rd_str(r, o->i_Ref, GR_STR);
    rd_str(r, o->i_FITyp, GR_STR);
    rd_str(r, o->i_EC, GR_STR);
    o->i_Flags = rd_i32(r);
    o->i_Mode = rd_i32(r);
    o->i_TM = rd_i32(r);
    o->i_FCV = rd_i32(r);
    o->i_FCOF = rd_i32(r);
    o->i_T0 = rd_f64(r);
    o->i_TC = rd_f64(r);
    o->i_TS = rd_f64(r);
    o->i_TL = rd_f64(r);
    o->i_TLC = rd_f64(r);
    o->i_TN = rd_f64(r);
    o->i_Tamb = rd_f64(r);
    o->i_Altitude = rd_f64(r);
    rd_EFI_Design_Input_Data(r, &o->i_Data);
}

static void rd_EFI_Design_Input_Data(rd_t *r, EFI_Design_Input_Data *o)
{
    rd_str(r, o->i_CTyp, GR_STR);
    o->i_Net = rd_i32(r);
    o->i_OV = rd_i32(r);
    o->i_OP = rd_i32(r);
    o->i_Modul = rd_i32(r);
    o->i_FCFmin = rd_i32(r);
    o->i_FCFmax = rd_i32(r);
    o->i_FCF = rd_f32(r);
    o->i_WC = rd_f32(r);
    o->i_Pe = rd_f64(r);
    o->i_Ie = rd_f64(r);
    o->i_VG = rd_f64(r);
    o->i_VH = rd_f64(r);
}

static void wr_EFI_LimitRestriction_Output(wr_t *w, const EFI_LimitRestriction_Output *o)
{
    wr_i32(w, o->result);
    wr_i32(w, o->o_Hint1);
    wr_i32(w, o->o_Hint2);
    wr_i32(w, o->o_HintLimit);
    wr_str(w, o->o_Err);
    { int32_t i, j; wr_i32(w, o->r_o_Restr); wr_i32(w, o->c_o_Restr);
      for (i = 0; i < o->r_o_Restr; i++) for (j = 0; j < o->c_o_Restr; j++) wr_f64(w, o->o_Restr[i][j]); }
}

static void rd_SACC_OCADesign_Input(rd_t *r, SACC_OCADesign_Input *o)
{
    rd_str(r, o->i_Ref, GR_STR);
    o->i_CC = rd_i32(r);
    o->i_Flags = rd_i32(r);
    o->i_Com = rd_i32(r);
    o->i_Tamb = rd_f64(r);
    { int32_t i, n = rd_i32(r); o->n_i_TCTyp = n < 6 ? n : 6;
      for (i = 0; i < n && !r->bad; i++) rd_str(r, i < 6 ? o->i_TCTyp[i] : NULL, GR_STR); }
    { int32_t i, n = rd_i32(r); o->n_i_TTyp = n < 6 ? n : 6;
      for (i = 0; i < n && !r->bad; i++) { SACC_OCDesign_TTyp t_; rd_SACC_OCDesign_TTyp(r, i < 6 ? &o->i_TTyp[i] : &t_); }; }
}

static void rd_SACC_OCDesign_TTyp(rd_t *r, SACC_OCDesign_TTyp *o)
{
    rd_str(r, o->i_Typ, GR_STR);
    o->i_NTyp = rd_i32(r);
    o->i_QOL = rd_f64(r);
    o->i_OV = rd_f64(r);
    o->i_TOL = rd_f64(r);
}

static void wr_SACC_OCADesign_Output(wr_t *w, const SACC_OCADesign_Output *o)
{
    wr_i32(w, o->result);
    wr_i32(w, o->o_Hint1);
    wr_i32(w, o->o_Hint2);
    wr_i32(w, o->o_Total);
    wr_str(w, o->o_Err);
    { int32_t i; wr_i32(w, o->n_o_TData); for (i = 0; i < o->n_o_TData; i++) wr_SACC_OCADesign_Output_Data(w, &o->o_TData[i]); }
}

static void wr_SACC_OCADesign_Output_Data(wr_t *w, const SACC_OCADesign_Output_Data *o)
{
    wr_str(w, o->o_Typ);
    wr_i32(w, o->o_Err);
    wr_i32(w, o->o_NTyp);
    wr_f64(w, o->o_QOL);
    wr_f64(w, o->o_QOD);
    wr_f64(w, o->o_OV);
    wr_f64(w, o->o_OVD);
}

static void rd_SACC_OCWDesign_Input(rd_t *r, SACC_OCWDesign_Input *o)
{
    rd_str(r, o->i_RPath, GR_STR);
    rd_str(r, o->i_Ref, GR_STR);
    o->i_CC = rd_i32(r);
    o->i_Flags = rd_i32(r);
    o->i_Com = rd_i32(r);
    o->i_TM = rd_i32(r);
    o->i_TWI = rd_f64(r);
    o->i_T0 = rd_f64(r);
    o->i_TC = rd_f64(r);
    o->i_DTW = rd_f64(r);
    { int32_t i, n = rd_i32(r); o->n_i_TCTyp = n < 6 ? n : 6;
      for (i = 0; i < n && !r->bad; i++) rd_str(r, i < 6 ? o->i_TCTyp[i] : NULL, GR_STR); }
    { int32_t i, n = rd_i32(r); o->n_i_TTyp = n < 6 ? n : 6;
      for (i = 0; i < n && !r->bad; i++) { SACC_OCDesign_TTyp t_; rd_SACC_OCDesign_TTyp(r, i < 6 ? &o->i_TTyp[i] : &t_); }; }
}

static void wr_SACC_OCWDesign_Output(wr_t *w, const SACC_OCWDesign_Output *o)
{
    wr_i32(w, o->result);
    wr_i32(w, o->o_Hint1);
    wr_i32(w, o->o_Hint2);
    wr_i32(w, o->o_Total);
    wr_str(w, o->o_Err);
    { int32_t i; wr_i32(w, o->n_o_TData); for (i = 0; i < o->n_o_TData; i++) wr_SACC_OCWDesign_Output_Data(w, &o->o_TData[i]); }
}

static void wr_SACC_OCWDesign_Output_Data(wr_t *w, const SACC_OCWDesign_Output_Data *o)
{
    wr_str(w, o->o_Typ);
    wr_i32(w, o->o_Err);
    wr_i32(w, o->o_NTyp);
    wr_i32(w, o->o_Pass);
    wr_f64(w, o->o_QOL);
    wr_f64(w, o->o_QOD);
    wr_f64(w, o->o_TWO);
    wr_f64(w, o->o_VI);
    wr_f64(w, o->o_DP);
    wr_f64(w, o->o_OV);
    wr_f64(w, o->o_OVD);
}

static void rd_SACC_OSDesign_Input(rd_t *r, SACC_OSDesign_Input *o)
{
    rd_str(r, o->i_RPath, GR_STR);
    rd_str(r, o->i_PTyp, GR_STR);
    rd_str(r, o->i_STyp, GR_STR);
    rd_str(r, o->i_Ref, GR_STR);
    o->i_Flags = rd_i32(r);
    o->i_Design = rd_i32(r);
    o->i_CC = rd_i32(r);
    o->i_T0 = rd_f64(r);
    o->i_TC = rd_f64(r);
    { int32_t i, n = rd_i32(r); o->n_i_TTyp = n < 6 ? n : 6;
      for (i = 0; i < n && !r->bad; i++) { SACC_OSDesign_TTyp t_; rd_SACC_OSDesign_TTyp(r, i < 6 ? &o->i_TTyp[i] : &t_); }; }
}

static void rd_SACC_OSDesign_TTyp(rd_t *r, SACC_OSDesign_TTyp *o)
{
    rd_str(r, o->i_Typ, GR_STR);
    o->i_NTyp = rd_i32(r);
    o->i_MF = rd_f64(r);
    o->i_OV = rd_f64(r);
    o->i_TH = rd_f64(r);
}

static void wr_RECEIV_Design_Output(wr_t *w, const RECEIV_Design_Output *o)
{
    wr_i32(w, o->result);
    wr_i32(w, o->o_Hint1);
    wr_i32(w, o->o_Hint2);
    wr_str(w, o->o_Err);
    wr_str(w, o->o_RcTyp);
}

static void rd_SACP_Design_Input(rd_t *r, SACP_Design_Input *o)
{
    rd_str(r, o->i_RPath, GR_STR);
    rd_str(r, o->i_OilSeparator, GR_STR);
    o->i_Flags = rd_i32(r);
    o->i_App = rd_i32(r);
    o->i_VSD = rd_i32(r);
    o->i_NumOp = rd_i32(r);
    o->i_OP = rd_i32(r);
    o->i_FCOF = rd_i32(r);
    o->i_NumCompressor = rd_i32(r);
    o->i_Q = rd_f64(r);
    o->i_TL = rd_f64(r);
    { int32_t i, n = rd_i32(r); o->n_i_T0 = n < 4 ? n : 4;
      for (i = 0; i < n && !r->bad; i++) { double v_ = rd_f64(r); if (i < 4) o->i_T0[i] = v_; }; }
    { int32_t i, n = rd_i32(r); o->n_i_TC = n < 4 ? n : 4;
      for (i = 0; i < n && !r->bad; i++) { double v_ = rd_f64(r); if (i < 4) o->i_TC[i] = v_; }; }
    { int32_t i, n = rd_i32(r); o->n_i_CompressorConfig = n < 3 ? n : 3;
      for (i = 0; i < n && !r->bad; i++) { SACP_CompressorConfig t_; rd_SACP_CompressorConfig(r, i < 3 ? &o->i_CompressorConfig[i] : &t_); }; }
    rd_SACP_OilCoolerInput(r, &o->i_OilCoolerData);
}

static void rd_SACP_CompressorConfig(rd_t *r, SACP_CompressorConfig *o)
{
    rd_str(r, o->i_Compressor, GR_STR);
    o->i_VSD = rd_i32(r);
    o->i_Speed = rd_i32(r);
    o->i_MotorSize = rd_f32(r);
}

static void wr_SACP_CompressorConfig(wr_t *w, const SACP_CompressorConfig *o)
{
    wr_str(w, o->i_Compressor);
    wr_i32(w, o->i_VSD);
    wr_i32(w, o->i_Speed);
    wr_f32(w, o->i_MotorSize);
}

static void rd_SACP_OilCoolerInput(rd_t *r, SACP_OilCoolerInput *o)
{
    rd_str(r, o->i_Type, GR_STR);
    o->i_Coolant = rd_i32(r);
    o->i_CoolantFlag = rd_i32(r);
    o->i_CoolantInletTemp = rd_f64(r);
    o->i_CoolantOutletTemp = rd_f64(r);
    o->i_CoolantVolumeFlow = rd_f64(r);
}

static void wr_SACP_Design_Output(wr_t *w, const SACP_Design_Output *o)
{
    wr_i32(w, o->result);
    wr_i32(w, o->o_Hint1);
    wr_i32(w, o->o_Hint2);
    wr_i32(w, o->o_Hint3);
    wr_str(w, o->o_Err);
    wr_i32(w, o->O_NResults);
    { int32_t i; wr_i32(w, o->n_o_TData); for (i = 0; i < o->n_o_TData; i++) wr_SACP_Single_TORNEVAN_Data(w, &o->o_TData[i]); }
}

static void wr_SACP_Single_TORNEVAN_Data(wr_t *w, const SACP_Single_TORNEVAN_Data *o)
{
    wr_i32(w, o->o_Error);
    wr_i32(w, o->o_Hint1);
    wr_i32(w, o->o_Hint2);
    wr_i32(w, o->o_Hint3);
    wr_i32(w, o->o_NumCompressor);
    wr_str(w, o->o_Err);
    { int32_t i; wr_i32(w, o->n_o_CompressorConfig); for (i = 0; i < o->n_o_CompressorConfig; i++) wr_SACP_CompressorConfig(w, &o->o_CompressorConfig[i]); }
    wr_SACP_PerformanceData(w, &o->o_PerformanceData);
    wr_SACP_OilCoolerData(w, &o->o_OilCoolerData);
    wr_SACP_OilSeparatorData(w, &o->o_OilSeparatorData);
}

static void wr_SACP_PerformanceData(wr_t *w, const SACP_PerformanceData *o)
{
    wr_str(w, o->o_Typ);
    wr_f64(w, o->o_Q0);
    wr_f64(w, o->o_QU);
    wr_f64(w, o->o_QC);
    wr_f64(w, o->o_QH);
    wr_f64(w, o->o_PwR);
    wr_f64(w, o->o_COPw);
    wr_f64(w, o->o_MHD);
    wr_f64(w, o->o_MND);
    wr_f64(w, o->o_ME);
    wr_f64(w, o->o_QS);
    wr_f64(w, o->o_PE);
    wr_f64(w, o->o_TL);
    wr_f64(w, o->o_TCout);
    wr_f64(w, o->o_TE);
    wr_f64(w, o->o_THcool);
    wr_f64(w, o->o_QA);
    wr_f64(w, o->o_VOL);
    wr_f64(w, o->o_TOL);
}

static void wr_SACP_OilCoolerData(wr_t *w, const SACP_OilCoolerData *o)
{
    wr_str(w, o->o_Type);
    wr_f64(w, o->o_Capacity);
    wr_f64(w, o->o_Load);
    wr_f64(w, o->o_OilVolumeFlow);
    wr_f64(w, o->o_CoolantPressureDrop);
    wr_f64(w, o->o_OilInletTemp);
    wr_f64(w, o->o_OilOutletTemp);
    wr_f64(w, o->o_CoolantVolumeFlow);
    wr_f64(w, o->o_CoolantInletTemp);
    wr_f64(w, o->o_CoolantOutletTemp);
}

static void wr_SACP_OilSeparatorData(wr_t *w, const SACP_OilSeparatorData *o)
{
    wr_str(w, o->o_Typ);
    wr_f64(w, o->o_OilVolume);
    wr_f64(w, o->o_Load);
}

static void rd_SACP_GetMotorList_Input(rd_t *r, SACP_GetMotorList_Input *o)
{
    o->i_FCOF = rd_i32(r);
    o->i_VSD = rd_i32(r);
}

static void wr_SACP_GetMotorList_Output(wr_t *w, const SACP_GetMotorList_Output *o)
{
    wr_i32(w, o->result);
    { int32_t i; wr_i32(w, o->n_o_MotorList); for (i = 0; i < o->n_o_MotorList; i++) wr_f64(w, o->o_MotorList[i]); }
}

static void rd_SACP_GetTornevanDesignation_Input(rd_t *r, SACP_GetTornevanDesignation_Input *o)
{
    o->i_NumCompressor = rd_i32(r);
    { int32_t i, n = rd_i32(r); o->n_i_CompressorConfig = n < 3 ? n : 3;
      for (i = 0; i < n && !r->bad; i++) { SACP_CompressorConfig t_; rd_SACP_CompressorConfig(r, i < 3 ? &o->i_CompressorConfig[i] : &t_); }; }
}

static void wr_SACP_GetTornevanDesignation_Output(wr_t *w, const SACP_GetTornevanDesignation_Output *o)
{
    wr_i32(w, o->result);
    wr_str(w, o->o_TornevanDesignation);
}

static void rd_WBCFG_Package_Input(rd_t *r, WBCFG_Package_Input *o)
{
    rd_str(r, o->i_RPath, GR_STR);
    rd_str(r, o->i_NPath, GR_STR);
    rd_str(r, o->i_Ref, GR_STR);
    o->i_Flags = rd_i32(r);
    o->i_Mode = rd_i32(r);
    o->i_Modul = rd_i32(r);
    o->i_Serie = rd_i32(r);
    o->i_CC = rd_i32(r);
    o->i_NC = rd_i32(r);
    o->i_Alt = rd_i32(r);
    o->i_Method = rd_i32(r);
    o->i_TM = rd_i32(r);
    o->i_TOC = rd_i32(r);
    o->i_Mot = rd_i32(r);
    o->i_Freq = rd_i32(r);
    o->i_OV = rd_i32(r);
    o->i_FCV = rd_i32(r);
    o->i_FCOF = rd_i32(r);
    o->i_FCMV = rd_i32(r);
    o->i_OP = rd_i32(r);
    o->i_FI = rd_i32(r);
    o->i_Q = rd_f64(r);
    o->i_T0 = rd_f64(r);
    o->i_TC = rd_f64(r);
    o->i_TS = rd_f64(r);
    o->i_TL = rd_f64(r);
    o->i_TLC = rd_f64(r);
    o->i_TOL = rd_f64(r);
    o->i_TN = rd_f64(r);
    o->i_PDE = rd_f64(r);
    o->i_PDC = rd_f64(r);
    o->i_FCF = rd_f64(r);
    o->i_SP = rd_f32(r);
    { int32_t i, n = rd_i32(r); o->n_i_TTyp = n < 10 ? n : 10;
      for (i = 0; i < n && !r->bad; i++) rd_str(r, i < 10 ? o->i_TTyp[i] : NULL, GR_STR); }
    { int32_t i, n = rd_i32(r); o->n_i_Part = n < 10 ? n : 10;
      for (i = 0; i < n && !r->bad; i++) { double v_ = rd_f32(r); if (i < 10) o->i_Part[i] = v_; }; }
    { int32_t i, n = rd_i32(r); o->n_i_BCR = n < 10 ? n : 10;
      for (i = 0; i < n && !r->bad; i++) { double v_ = rd_u8(r); if (i < 10) o->i_BCR[i] = v_; }; }
}

static void wr_WBCFG_Package_Output(wr_t *w, const WBCFG_Package_Output *o)
{
    wr_i32(w, o->result);
    wr_i32(w, o->o_Hint1);
    wr_i32(w, o->o_Hint2);
    wr_i32(w, o->o_NT);
    wr_i32(w, o->o_OP1);
    wr_str(w, o->o_Err);
    { int32_t i; wr_i32(w, o->n_o_TTyp); for (i = 0; i < o->n_o_TTyp; i++) wr_str(w, o->o_TTyp[i]); }
    wr_f64(w, o->o_Q0C);
    wr_f64(w, o->o_QC);
    wr_f64(w, o->o_QCR);
    wr_f64(w, o->o_QCC);
    wr_f64(w, o->o_QHC);
    wr_f64(w, o->o_QSC);
    wr_f64(w, o->o_PC);
    wr_f64(w, o->o_EC);
    wr_f64(w, o->o_IC);
    wr_f64(w, o->o_WCC);
    wr_f64(w, o->o_MC);
    wr_f64(w, o->o_MEC);
    wr_f64(w, o->o_QAC);
    wr_f64(w, o->o_TEC);
    wr_f64(w, o->o_THC);
    wr_f64(w, o->o_VOLC);
    wr_f64(w, o->o_TOLC);
    wr_f64(w, o->o_THCC);
    { int32_t i; wr_i32(w, o->n_o_TData); for (i = 0; i < o->n_o_TData; i++) wr_WBCFG_Package_Output_Data(w, &o->o_TData[i]); }
}

static void wr_WBCFG_Package_Output_Data(wr_t *w, const WBCFG_Package_Output_Data *o)
{
    wr_str(w, o->o_MCode);
    wr_i32(w, o->o_No);
    wr_i32(w, o->o_OPS);
    wr_i32(w, o->o_FCF);
    wr_i32(w, o->o_FCFmin);
    wr_i32(w, o->o_FCFmax);
    wr_i32(w, o->o_Net);
    wr_i32(w, o->o_DS);
    wr_i32(w, o->o_Hint1);
    wr_i32(w, o->o_Hint2);
    wr_f32(w, o->o_CR);
    wr_f32(w, o->o_Mot);
    wr_f64(w, o->o_VG);
    wr_f64(w, o->o_Q0);
    wr_f64(w, o->o_Q);
    wr_f64(w, o->o_QCS);
    wr_f64(w, o->o_QHS);
    wr_f64(w, o->o_Part);
    wr_f64(w, o->o_QN);
    wr_f64(w, o->o_QS);
    wr_f64(w, o->o_P);
    wr_f64(w, o->o_I);
    wr_f64(w, o->o_COS);
    wr_f64(w, o->o_E);
    wr_f64(w, o->o_ENS);
    wr_f64(w, o->o_M);
    wr_f64(w, o->o_MES);
    wr_f64(w, o->o_TES);
    wr_f64(w, o->o_PES);
    wr_f64(w, o->o_TL);
    wr_f64(w, o->o_THS);
    wr_f64(w, o->o_QA);
    wr_f64(w, o->o_VOL);
    wr_f64(w, o->o_TOL);
    wr_f64(w, o->o_THCS);
    wr_f64(w, o->o_TJS);
    wr_f64(w, o->o_PJS);
    wr_f64(w, o->o_WC);
    wr_f64(w, o->o_Qmin);
    wr_f64(w, o->o_Qmax);
}

static void rd_WBCFG_ScrollComb_Input(rd_t *r, WBCFG_ScrollComb_Input *o)
{
    o->i_Comb = rd_i32(r);
    o->i_NC = rd_i32(r);
    o->i_Serie = rd_i32(r);
    o->i_CC = rd_i32(r);
    { int32_t i, n = rd_i32(r); o->n_i_TTyp = n < 10 ? n : 10;
      for (i = 0; i < n && !r->bad; i++) rd_str(r, i < 10 ? o->i_TTyp[i] : NULL, GR_STR); }
}

static void wr_WBCFG_ScrollComb_Output(wr_t *w, const WBCFG_ScrollComb_Output *o)
{
    wr_i32(w, o->result);
    { int32_t i; wr_i32(w, o->n_o_TScroll); for (i = 0; i < o->n_o_TScroll; i++) wr_str(w, o->o_TScroll[i]); }
}

static void wr_WBPOLY_PolyCalc_Output(wr_t *w, const WBPOLY_PolyCalc_Output *o)
{
    wr_i32(w, o->result);
    wr_i32(w, o->o_Spec);
    { int32_t i; wr_i32(w, o->n_o_Coef1); for (i = 0; i < o->n_o_Coef1; i++) wr_f64(w, o->o_Coef1[i]); }
    { int32_t i; wr_i32(w, o->n_o_Coef2); for (i = 0; i < o->n_o_Coef2; i++) wr_f64(w, o->o_Coef2[i]); }
    { int32_t i; wr_i32(w, o->n_o_Coef3); for (i = 0; i < o->n_o_Coef3; i++) wr_f64(w, o->o_Coef3[i]); }
    { int32_t i; wr_i32(w, o->n_o_Coef4); for (i = 0; i < o->n_o_Coef4; i++) wr_f64(w, o->o_Coef4[i]); }
    wr_f64(w, o->o_T0min);
    wr_f64(w, o->o_T0max);
    wr_f64(w, o->o_TCmin);
    wr_f64(w, o->o_TCmax);
}

static void rd_WBSEER_SEERCoefficient_Input(rd_t *r, WBSEER_SEERCoefficient_Input *o)
{
    rd_str(r, o->i_RPath, GR_STR);
    rd_str(r, o->i_NPath, GR_STR);
    rd_str(r, o->i_Ref, GR_STR);
    o->i_Flags = rd_i32(r);
    o->i_Modul = rd_i32(r);
    o->i_CC = rd_i32(r);
    o->i_Serie = rd_i32(r);
    o->i_M = rd_i32(r);
    o->i_CH = rd_i32(r);
    o->i_NC1 = rd_i32(r);
    o->i_NC2 = rd_i32(r);
    o->i_Alt = rd_i32(r);
    o->i_TM = rd_i32(r);
    o->i_TME = rd_i32(r);
    o->i_TOC = rd_i32(r);
    o->i_Freq = rd_i32(r);
    o->i_OV = rd_i32(r);
    o->i_FCV = rd_i32(r);
    o->i_FCOF = rd_i32(r);
    o->i_FCMV = rd_i32(r);
    o->i_OP = rd_i32(r);
    o->i_DT = rd_f64(r);
    o->i_TS = rd_f64(r);
    o->i_TLC = rd_f64(r);
    o->i_TLCE = rd_f64(r);
    o->i_TOL = rd_f64(r);
    o->i_TN = rd_f64(r);
    o->i_PDE = rd_f64(r);
    o->i_PDC = rd_f64(r);
    o->i_FCF = rd_f64(r);
    o->i_SP = rd_f32(r);
    { int32_t i, n = rd_i32(r); o->n_i_WFAry = n < 4 ? n : 4;
      for (i = 0; i < n && !r->bad; i++) { double v_ = rd_f64(r); if (i < 4) o->i_WFAry[i] = v_; }; }
    { int32_t i, n = rd_i32(r); o->n_i_T0Ary = n < 4 ? n : 4;
      for (i = 0; i < n && !r->bad; i++) { double v_ = rd_f64(r); if (i < 4) o->i_T0Ary[i] = v_; }; }
    { int32_t i, n = rd_i32(r); o->n_i_TIAry = n < 4 ? n : 4;
      for (i = 0; i < n && !r->bad; i++) { double v_ = rd_f64(r); if (i < 4) o->i_TIAry[i] = v_; }; }
    { int32_t i, n = rd_i32(r); o->n_i_TLAry = n < 4 ? n : 4;
      for (i = 0; i < n && !r->bad; i++) { double v_ = rd_f64(r); if (i < 4) o->i_TLAry[i] = v_; }; }
    { int32_t i, n = rd_i32(r); o->n_i_TypAry1 = n < 4 ? n : 4;
      for (i = 0; i < n && !r->bad; i++) rd_str(r, i < 4 ? o->i_TypAry1[i] : NULL, GR_STR); }
    { int32_t i, n = rd_i32(r); o->n_i_TypAry2 = n < 4 ? n : 4;
      for (i = 0; i < n && !r->bad; i++) rd_str(r, i < 4 ? o->i_TypAry2[i] : NULL, GR_STR); }
}

static void wr_WBSEER_SEERCoefficient_Output(wr_t *w, const WBSEER_SEERCoefficient_Output *o)
{
    wr_i32(w, o->result);
    wr_i32(w, o->o_Hint1);
    wr_i32(w, o->o_Hint2);
    wr_str(w, o->o_Err);
    wr_f64(w, o->o_SEER);
    { int32_t i; wr_i32(w, o->n_o_RTAry); for (i = 0; i < o->n_o_RTAry; i++) wr_f64(w, o->o_RTAry[i]); }
    { int32_t i; wr_i32(w, o->n_o_MeanAryC); for (i = 0; i < o->n_o_MeanAryC; i++) wr_WBSEER_SEERCoefficient_Output_Data(w, &o->o_MeanAryC[i]); }
    { int32_t i; wr_i32(w, o->n_o_MeanAryC1); for (i = 0; i < o->n_o_MeanAryC1; i++) wr_WBSEER_SEERCoefficient_Output_Data(w, &o->o_MeanAryC1[i]); }
    { int32_t i; wr_i32(w, o->n_o_MeanAryC2); for (i = 0; i < o->n_o_MeanAryC2; i++) wr_WBSEER_SEERCoefficient_Output_Data(w, &o->o_MeanAryC2[i]); }
    { int32_t i, j; wr_i32(w, o->r_o_MeanAry1); wr_i32(w, o->c_o_MeanAry1);
      for (i = 0; i < o->r_o_MeanAry1; i++) for (j = 0; j < o->c_o_MeanAry1; j++) wr_WBSEER_SEERCoefficient_Output_Data(w, &o->o_MeanAry1[i][j]); }
    { int32_t i, j; wr_i32(w, o->r_o_MeanAry2); wr_i32(w, o->c_o_MeanAry2);
      for (i = 0; i < o->r_o_MeanAry2; i++) for (j = 0; j < o->c_o_MeanAry2; j++) wr_WBSEER_SEERCoefficient_Output_Data(w, &o->o_MeanAry2[i][j]); }
    { int32_t i, j; wr_i32(w, o->r_o_OpAry1); wr_i32(w, o->c_o_OpAry1);
      for (i = 0; i < o->r_o_OpAry1; i++) for (j = 0; j < o->c_o_OpAry1; j++) wr_WBSEER_SEERCoefficient_Output_Data(w, &o->o_OpAry1[i][j]); }
    { int32_t i, j; wr_i32(w, o->r_o_OpAry2); wr_i32(w, o->c_o_OpAry2);
      for (i = 0; i < o->r_o_OpAry2; i++) for (j = 0; j < o->c_o_OpAry2; j++) wr_WBSEER_SEERCoefficient_Output_Data(w, &o->o_OpAry2[i][j]); }
}

static void wr_WBSEER_SEERCoefficient_Output_Data(wr_t *w, const WBSEER_SEERCoefficient_Output_Data *o)
{
    wr_f64(w, o->O_Q0);
    wr_f64(w, o->O_QU);
    wr_f64(w, o->O_QC);
    wr_f64(w, o->O_QH);
    wr_f64(w, o->O_P);
    wr_f64(w, o->O_I);
    wr_f64(w, o->O_COS);
    wr_f64(w, o->O_T0);
    wr_f64(w, o->O_TC);
    wr_f64(w, o->O_E);
    wr_f64(w, o->O_M);
    wr_f64(w, o->O_ME);
    wr_f64(w, o->O_QS);
    wr_f64(w, o->O_TE);
    wr_f64(w, o->O_TLS);
    wr_f64(w, o->O_TH);
    wr_f64(w, o->O_QA);
    wr_f64(w, o->O_VOL);
    wr_f32(w, o->O_CR);
}

static void wr_WBSEER_SEERConstants_Output(wr_t *w, const WBSEER_SEERConstants_Output *o)
{
    wr_i32(w, o->result);
}

static void rd_WBSEPR_SEPRCoefficient_Input(rd_t *r, WBSEPR_SEPRCoefficient_Input *o)
{
    o->i_Flags = rd_i32(r);
    o->i_Op = rd_i32(r);
    o->i_DF = rd_f64(r);
    { int32_t i, n = rd_i32(r); o->n_i_QPArray = n < 7 ? n : 7;
      for (i = 0; i < n && !r->bad; i++) { WBSEPR_SEPRCoefficient_Input_QPArray t_; rd_WBSEPR_SEPRCoefficient_Input_QPArray(r, i < 7 ? &o->i_QPArray[i] : &t_); }; }
}

static void rd_WBSEPR_SEPRCoefficient_Input_QPArray(rd_t *r, WBSEPR_SEPRCoefficient_Input_QPArray *o)
{
    o->Q0 = rd_f64(r);
    o->PE = rd_f64(r);
}

static void rd_HeatRecovery_Design_Input(rd_t *r, HeatRecovery_Design_Input *o)
{
    o->i_Flags = rd_i32(r);
    o->i_NoHX = rd_i32(r);
    o->i_RefrInTemperature = rd_f64(r);
    o->i_RefrMassflow = rd_f64(r);
    o->i_RefrPressure = rd_f64(r);
    o->i_TotalCapacity = rd_f64(r);
    { int32_t i, n = rd_i32(r); o->n_i_Array = n < 3 ? n : 3;
      for (i = 0; i < n && !r->bad; i++) { HeatRecovery_Design_HX t_; rd_HeatRecovery_Design_HX(r, i < 3 ? &o->i_Array[i] : &t_); }; }
}

static void rd_HeatRecovery_Design_HX(rd_t *r, HeatRecovery_Design_HX *o)
{
    o->i_Capacity = rd_f64(r);
    o->i_FluidInTemperature = rd_f64(r);
    o->i_FluidOutTemperature = rd_f64(r);
    o->i_FluidSpecHeatCapacity = rd_f64(r);
    o->i_MinPinchPoint = rd_f64(r);
}

static void wr_HeatRecovery_Design_Output(wr_t *w, const HeatRecovery_Design_Output *o)
{
    wr_i32(w, o->result);
    wr_i32(w, o->o_Err2);
    { int32_t i; wr_i32(w, o->n_o_HXArray); for (i = 0; i < o->n_o_HXArray; i++) wr_HeatRecovery_Design_HXResult(w, &o->o_HXArray[i]); }
}

static void wr_HeatRecovery_Design_HXResult(wr_t *w, const HeatRecovery_Design_HXResult *o)
{
    wr_f64(w, o->o_RefrOutTemperature);
    wr_f64(w, o->o_FluidMassflow);
    wr_f64(w, o->o_DeltaT1);
    wr_f64(w, o->o_DeltaT2);
    wr_f64(w, o->o_PinchPoint);
    wr_f64(w, o->o_LogDeltaT);
    { int32_t i; wr_i32(w, o->n_o_RefrThCurve); for (i = 0; i < o->n_o_RefrThCurve; i++) wr_HeatRecovery_Design_ThPoint(w, &o->o_RefrThCurve[i]); }
    { int32_t i; wr_i32(w, o->n_o_FluidThCurve); for (i = 0; i < o->n_o_FluidThCurve; i++) wr_HeatRecovery_Design_ThPoint(w, &o->o_FluidThCurve[i]); }
}

static void wr_HeatRecovery_Design_ThPoint(wr_t *w, const HeatRecovery_Design_ThPoint *o)
{
    wr_f64(w, o->o_H1);
    wr_f64(w, o->o_T1);
    wr_f64(w, o->o_H2);
    wr_f64(w, o->o_T2);
}

#endif
