// Stand-in for the XGBoost .NET wrapper's XGBClassifier (the package is not served): a small managed
// gradient-boosted tree learner with the members PredictiveAnalytics calls. Trees are grown greedily
// on gradient statistics with the caller's depth, learning rate, tree count, gamma, minimum child
// weight, maximum delta step, row/column subsampling, L1/L2 regularisation, base score, seed and
// missing value. Objectives: "reg:linear"/"reg:squarederror" (squared error) and "binary:logistic".
using System;
using System.Collections.Generic;
using System.Linq;

namespace XGBoost
{
    public class XGBClassifier
    {
        readonly int maxDepth, nEstimators, minChildWeight, maxDeltaStep, seed;
        readonly float learningRate, gamma, subsample, colSampleByTree, colSampleByLevel, regAlpha, regLambda, scalePosWeight, baseScore, missing;
        readonly string objective;
        List<Node> trees = new List<Node>();

        /// <summary>nThread and silent are accepted and have no effect here (one thread, no output);
        /// the last argument is accepted and not used.</summary>
        public XGBClassifier(int maxDepth, float learningRate, int nEstimators, bool silent, string objective,
            int nThread, float gamma, int minChildWeight, int maxDeltaStep, float subsample, float colSampleByTree,
            float colSampleByLevel, float regAlpha, float regLambda, float scalePosWeight, float baseScore,
            int seed, float missing, float unused)
        {
            this.maxDepth = maxDepth; this.learningRate = learningRate; this.nEstimators = nEstimators;
            this.objective = objective ?? "reg:linear"; this.gamma = gamma; this.minChildWeight = minChildWeight;
            this.maxDeltaStep = maxDeltaStep; this.subsample = subsample; this.colSampleByTree = colSampleByTree;
            this.colSampleByLevel = colSampleByLevel; this.regAlpha = regAlpha; this.regLambda = regLambda;
            this.scalePosWeight = scalePosWeight; this.baseScore = baseScore; this.seed = seed; this.missing = missing;
            if (!IsLogistic && this.objective != "reg:linear" && this.objective != "reg:squarederror")
                throw new NotSupportedException("objective " + this.objective);
        }

        bool IsLogistic => objective == "binary:logistic";

        class Node
        {
            public int Feature = -1;
            public float Threshold;
            public bool MissingLeft;
            public Node Left, Right;
            public double Weight;
        }

        /// <summary>Fits a new model on the rows and labels, replacing any earlier one.</summary>
        public void Fit(float[][] data, float[] labels)
        {
            if (data == null || labels == null || data.Length != labels.Length)
                throw new ArgumentException("data and labels must have the same number of rows");
            trees = new List<Node>();
            if (data.Length == 0) return;
            int cols = data.Max(row => row.Length);
            var random = new Random(seed);
            double[] margin = Enumerable.Repeat((double)BaseMargin, data.Length).ToArray();
            double[] grad = new double[data.Length], hess = new double[data.Length];
            for (int round = 0; round < nEstimators; round++)
            {
                for (int i = 0; i < data.Length; i++)
                {
                    if (IsLogistic)
                    {
                        double p = 1.0 / (1.0 + Math.Exp(-margin[i]));
                        double w = labels[i] == 1 ? scalePosWeight : 1;
                        grad[i] = (p - labels[i]) * w; hess[i] = Math.Max(p * (1 - p), 1e-16) * w;
                    }
                    else
                    {
                        grad[i] = margin[i] - labels[i]; hess[i] = 1;
                    }
                }
                int[] rows = Enumerable.Range(0, data.Length).Where(i => subsample >= 1 || random.NextDouble() < subsample).ToArray();
                if (rows.Length == 0) continue;
                int[] treeCols = Sample(Enumerable.Range(0, cols).ToArray(), colSampleByTree, random);
                Node tree = Grow(data, grad, hess, rows, treeCols, 0, random);
                trees.Add(tree);
                for (int i = 0; i < data.Length; i++) margin[i] += Leaf(tree, data[i]);
            }
        }

        /// <summary>Raw model output (the margin) for each row: base score plus every tree's leaf.</summary>
        public float[] PredictRaw(float[][] data)
        {
            return data.Select(row => (float)(BaseMargin + trees.Sum(tree => Leaf(tree, row)))).ToArray();
        }

        float BaseMargin => IsLogistic ? (float)Math.Log(baseScore / (1 - baseScore)) : baseScore;

        static int[] Sample(int[] cols, float fraction, Random random)
        {
            if (fraction >= 1 || cols.Length == 0) return cols;
            int take = Math.Max(1, (int)(cols.Length * fraction));
            return cols.OrderBy(c => random.Next()).Take(take).OrderBy(c => c).ToArray();
        }

        bool IsMissing(float value) => float.IsNaN(missing) ? float.IsNaN(value) : value == missing;

        float Value(float[] row, int feature) => feature < row.Length ? row[feature] : missing;

        double LeafWeight(double g, double h)
        {
            double w = -Thresholded(g) / (h + regLambda);
            if (maxDeltaStep > 0) w = Math.Max(-maxDeltaStep, Math.Min(maxDeltaStep, w));
            return w;
        }

        double Thresholded(double g) => g > regAlpha ? g - regAlpha : g < -regAlpha ? g + regAlpha : 0;

        double Score(double g, double h)
        {
            double w = LeafWeight(g, h);
            return -(2 * g * w + (h + regLambda) * w * w + 2 * regAlpha * Math.Abs(w));
        }

        Node Grow(float[][] data, double[] grad, double[] hess, int[] rows, int[] treeCols, int depth, Random random)
        {
            double g = 0, h = 0;
            foreach (int i in rows) { g += grad[i]; h += hess[i]; }
            var node = new Node { Weight = LeafWeight(g, h) * learningRate };
            if (depth >= maxDepth || rows.Length < 2) return node;
            double parentScore = Score(g, h), bestGain = 0;
            foreach (int f in Sample(treeCols, colSampleByLevel, random))
            {
                double mg = 0, mh = 0;
                var present = new List<int>();
                foreach (int i in rows)
                {
                    if (IsMissing(Value(data[i], f))) { mg += grad[i]; mh += hess[i]; } else present.Add(i);
                }
                present.Sort((a, b) => Value(data[a], f).CompareTo(Value(data[b], f)));
                double lg = 0, lh = 0;
                for (int k = 0; k < present.Count - 1; k++)
                {
                    lg += grad[present[k]]; lh += hess[present[k]];
                    float here = Value(data[present[k]], f), next = Value(data[present[k + 1]], f);
                    if (here == next) continue;
                    foreach (bool missingLeft in new[] { true, false })
                    {
                        double gl = lg + (missingLeft ? mg : 0), hl = lh + (missingLeft ? mh : 0);
                        double gr = g - gl, hr = h - hl;
                        if (hl < minChildWeight || hr < minChildWeight) continue;
                        double gain = 0.5 * (Score(gl, hl) + Score(gr, hr) - parentScore) - gamma;
                        if (gain > bestGain)
                        {
                            bestGain = gain; node.Feature = f; node.Threshold = here + (next - here) / 2; node.MissingLeft = missingLeft;
                        }
                    }
                }
            }
            if (node.Feature < 0) return node;
            int[] left = rows.Where(i => GoesLeft(node, data[i])).ToArray();
            node.Left = Grow(data, grad, hess, left, treeCols, depth + 1, random);
            node.Right = Grow(data, grad, hess, rows.Except(left).ToArray(), treeCols, depth + 1, random);
            return node;
        }

        bool GoesLeft(Node node, float[] row)
        {
            float value = Value(row, node.Feature);
            return IsMissing(value) ? node.MissingLeft : value < node.Threshold;
        }

        double Leaf(Node node, float[] row)
        {
            while (node.Feature >= 0) node = GoesLeft(node, row) ? node.Left : node.Right;
            return node.Weight;
        }
    }
}
